// Part of the Graph service stand-in (GraphServiceHandler.cs). It adds what a message saved as .msg needs: the MIME text of an
// item attachment, asked for as /messages/{message id}/attachments/{attachment id}/$value, made from the attached item as a message's is.
using System.Collections.Generic;
using System.Net;
using System.Net.Http;
using System.Text.Json.Nodes;

namespace GraphService
{
    public partial class GraphServiceHandler
    {
        // GET /users/{id}/messages/{id}/attachments/{id}/$value: the MIME text of that item attachment.
        private HttpResponseMessage OnGetValue(string key, Dictionary<string, string> query, byte[] body, Grant grant)
        {
            JsonObject attachment = Find(key)?.Json;

            if (attachment == null || !(attachment["item"] is JsonObject item))
            {
                throw Fail(HttpStatusCode.NotFound, "itemNotFound", "The resource '" + key + "' could not be found.");
            }

            return Mime(new Entry { Json = item });
        }
    }
}
