/*
 * Holds a content type's ordering, whether it is the default and its position, read from the JSON
 * "default" and "position" entries.
 */
using Independentsoft.Json.Parser;

namespace Independentsoft.Graph.Sites
{
    public class ContentTypeOrder
    {
        public bool IsDefault;
        public int Position;

        public ContentTypeOrder()
        {
        }

        internal ContentTypeOrder(JsonObject jsonObject)
        {
            IsDefault = jsonObject.GetBooleanValue("default");
            Position = jsonObject.GetIntValue("position");
        }
    }
}
