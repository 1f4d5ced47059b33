// Part of the Graph service stand-in (GraphServiceHandler.cs). It adds what a message saved as .msg needs: the MIME text
// of an item attachment, asked for as /messages/{attachment id}/$value, made from the attached item as a message's is.
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Text.Json.Nodes;

namespace GraphService
{
    public partial class GraphServiceHandler
    {
        // GET /users/{id}/messages/{id}/$value that names no message: the item attachment of that id among the user's messages.
        private HttpResponseMessage OnGetValue(string key, Dictionary<string, string> query, byte[] body, Grant grant)
        {
            JsonObject attachment = items.Where(i => i.Key.StartsWith(UserOf(key) + "/", System.StringComparison.Ordinal) && Last(Parent(i.Key)) == "attachments" && Last(i.Key) == Last(key)).Select(i => i.Value.Json).FirstOrDefault();

            if (attachment == null || !(attachment["item"] is JsonObject item))
            {
                throw Fail(HttpStatusCode.NotFound, "itemNotFound", "The resource '" + key + "' could not be found.");
            }

            return Mime(new Entry { Json = item });
        }
    }
}
