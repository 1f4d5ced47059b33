/*
 * Holds one comment read from a JSON object's "id", "content" and "contentType" fields. Id is
 * read-only, so a comment built with the public constructor has a null Id.
 */
using Independentsoft.Json;
using Independentsoft.Json.Parser;

namespace Independentsoft.Graph.Workbooks
{
    public class Comment
    {
        private readonly string id;
        public string Content;
        public string ContentType;

        public Comment()
        {
        }

        internal Comment(JsonObject jsonObject)
        {
            id = jsonObject.GetStringValue("id");
            Content = jsonObject.GetStringValue("content");
            ContentType = jsonObject.GetStringValue("contentType");
        }

        public string Id
        {
            get
            {
                return id;
            }
        }
    }
}
