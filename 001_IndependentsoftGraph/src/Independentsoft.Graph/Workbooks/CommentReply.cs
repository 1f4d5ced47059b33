/*
 * Holds one reply read from a JSON object's "id", "content" and "contentType" fields. Id is
 * read-only, so a reply built with the public constructor has a null Id.
 */
using Independentsoft.Json;
using Independentsoft.Json.Parser;

namespace Independentsoft.Graph.Workbooks
{
    public class CommentReply
    {
        private readonly string id;
        public string Content;
        public string ContentType;

        public CommentReply()
        {
        }

        internal CommentReply(JsonObject jsonObject)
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
