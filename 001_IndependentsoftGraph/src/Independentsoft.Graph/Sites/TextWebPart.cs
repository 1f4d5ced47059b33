/*
 * Web part holding HTML text; the internal constructor fills Id and InnerHtml from a JSON object,
 * while the public one leaves InnerHtml null.
 */
using Independentsoft.Json.Parser;

namespace Independentsoft.Graph.Sites;

public class TextWebPart : WebPart
{
    public TextWebPart()
    {
    }

    internal TextWebPart(JsonObject jsonObject)
    {
        Id = jsonObject.GetStringValue("id");
        InnerHtml = jsonObject.GetStringValue("innerHtml");
    }
    
    public string? InnerHtml { get; }
}
