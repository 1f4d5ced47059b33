/*
 * Builds a web part from JSON by taking its id and, when a data object is present, wrapping it as
 * WebPartData; otherwise Data stays null.
 */
namespace Independentsoft.Graph.Sites
{
	public class StandardWebPart : WebPart
	{
        private readonly WebPartData data;

        public WebPartData Data { get { return data; } }

        public StandardWebPart()
        {
        }

        internal StandardWebPart(Independentsoft.Json.Parser.JsonObject value)
        {
            Id = value.GetStringValue("id");

            Independentsoft.Json.Parser.JsonObject data = value.GetObjectValue("data");

            if (data != null)
            {
                this.data = new WebPartData(data);
            }
        }
    }
}
