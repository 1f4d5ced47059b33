// Part of the Graph stand-in: the Teams calls (POST /groups/{id}/team makes the group's team; GET …/chats/getAllMessages lists the messages of all chats).
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Text.Json.Nodes;

namespace GraphService
{
    public partial class GraphServiceHandler
    {
        // POST /groups/{id}/team: the group's team, with the group's id (the group is kept beside it; deleting the group deletes the team).
        private HttpResponseMessage OnTeam(string key, Dictionary<string, string> query, byte[] body, Grant grant)
        {
            string id = Last(key);

            if (Find(key) == null)
            {
                items[key] = new Entry { Json = new JsonObject { ["id"] = id }, Seq = ++clock, Version = clock };
            }

            JsonObject team = Body(body);
            team["id"] = id;
            items["/teams/" + id] = new Entry { Json = team, Seq = ++clock, Version = clock };
            return Json(HttpStatusCode.Created, team);
        }

        // GET /users/{id}/chats/getAllMessages: the messages of every chat, oldest first.
        private HttpResponseMessage OnGetGetAllMessages(string key, Dictionary<string, string> query, byte[] body, Grant grant)
        {
            IEnumerable<JsonObject> messages = items.Where(i => Parent(Parent(Parent(i.Key))) == "/chats" || Parent(Parent(Parent(i.Key))) == key)
                .Where(i => Last(Parent(i.Key)) == "messages")
                .OrderBy(i => i.Value.Seq)
                .Select(i => i.Value.Json);

            return Page(key + "/getallmessages", messages, query);
        }
    }
}
