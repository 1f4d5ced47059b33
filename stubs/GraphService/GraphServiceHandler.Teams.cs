// Part of the Graph stand-in: the Teams calls (PUT /groups/{id}/team makes the group's team with the group's members and owners;
// GET …/chats/getAllMessages lists the messages of the user's chats; /users/{id}/chats/{chatId}/… is the chat /chats/{chatId}/…;
// POST /teams makes a team with its group and members and answers 202 with its Location; a user's joinedTeams and chats are those that hold the user
// as a member; a team's incomingChannels are the channels other teams share with it). What happens outside the client (a channel shared
// with another team, a message posted in a channel by someone else) is done by the set-up methods below.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Text.Json.Nodes;

namespace GraphService
{
    public partial class GraphServiceHandler
    {
        // PUT /groups/{id}/team: the group's team, with the group's id and its user members and owners (the group is kept beside it;
        // deleting the group deletes the team).
        private HttpResponseMessage OnPutTeam(string key, Dictionary<string, string> query, byte[] body, Grant grant)
        {
            string id = Last(key);
            Get(key);
            JsonObject team = Body(body);
            team["id"] = id;
            items["/teams/" + id] = new Entry { Json = team, Seq = ++clock, Version = clock };

            foreach (string userId in Children(key + "/members").Concat(Children(key + "/owners")).Where(m => (string)m.Value.Json["@odata.type"] == "#microsoft.graph.user").Select(m => Last(m.Key)).Distinct().ToList())
            {
                JsonObject user = Get("/users/" + userId).Json;
                Add("/teams/" + id + "/members", new JsonObject { ["@odata.type"] = "#microsoft.graph.aadUserConversationMember", ["userId"] = userId, ["displayName"] = (string)user["displayName"], ["email"] = (string)user["mail"], ["roles"] = Find(key + "/owners/" + userId) != null ? new JsonArray("owner") : new JsonArray() });
            }

            return Json(HttpStatusCode.Created, team);
        }

        // GET /users/{id}/chats/getAllMessages: the messages of the chats that hold the user, oldest first.
        private HttpResponseMessage OnGetGetAllMessages(string key, Dictionary<string, string> query, byte[] body, Grant grant)
        {
            IEnumerable<JsonObject> messages = items.Where(i => Parent(Parent(Parent(i.Key))) == "/chats" && InChat(Parent(Parent(i.Key)), Last(Parent(key))))
                .Where(i => Last(Parent(i.Key)) == "messages")
                .OrderBy(i => i.Value.Seq)
                .Select(i => i.Value.Json);

            return Page(key + "/getallmessages", messages, query);
        }

        /// <summary>A team owner's part: shares a channel of one team with another team (it becomes one of that team's incoming channels).</summary>
        public void ShareChannel(string teamId, string channelId, string withTeamId)
        {
            lock (sync)
            {
                string channel = Key("/teams/" + teamId + "/channels/" + channelId);
                Get(channel);
                items[channel + "/sharedwithteams/" + Key(withTeamId)] = new Entry { Json = new JsonObject { ["id"] = Key(withTeamId) }, Seq = ++clock, Version = clock };
            }
        }

        /// <summary>Another member's part: posts a message in a channel; returns its id.</summary>
        public string AddChannelMessage(string teamId, string channelId, string userPrincipalName, string content)
        {
            lock (sync)
            {
                JsonObject user = Get("/users/" + UserIdOf(userPrincipalName)).Json;
                JsonObject from = new JsonObject { ["user"] = new JsonObject { ["id"] = (string)user["id"], ["displayName"] = (string)user["displayName"] } };
                JsonObject message = new JsonObject { ["messageType"] = "message", ["createdDateTime"] = DateTime.UtcNow.ToString("s") + "Z", ["from"] = from, ["body"] = new JsonObject { ["contentType"] = "text", ["content"] = content } };
                return (string)Add("/teams/" + teamId + "/channels/" + channelId + "/messages", message)["id"];
            }
        }

        // POST /teams: the team and its group (one id), with the members it names kept under it; 202 with the Location of the (finished) creation.
        private HttpResponseMessage OnTeams(string key, Dictionary<string, string> query, byte[] body, Grant grant)
        {
            JsonObject team = Body(body);
            JsonArray members = team["members"] as JsonArray ?? new JsonArray();
            team.Remove("members");
            string id = (string)Add("/groups", new JsonObject { ["displayName"] = team["displayName"]?.DeepClone(), ["description"] = team["description"]?.DeepClone(), ["groupTypes"] = new JsonArray("Unified") })["id"];
            team["id"] = id;
            items["/teams/" + id] = new Entry { Json = team, Seq = ++clock, Version = clock };

            foreach (JsonNode member in members)
            {
                Add("/teams/" + id + "/members", (JsonObject)member.DeepClone());
            }

            HttpResponseMessage response = new HttpResponseMessage(HttpStatusCode.Accepted);
            response.Headers.Location = new Uri("/teams('" + id + "')/operations('" + Guid.NewGuid().ToString("N") + "')", UriKind.Relative);
            return response;
        }

        // GET /users/{id}/joinedTeams: the teams that hold the user as a member.
        private HttpResponseMessage OnGetJoinedTeams(string key, Dictionary<string, string> query, byte[] body, Grant grant)
        {
            Get(key);
            return Page(key + "/joinedteams", Children("/teams").Where(t => HoldsMember(t.Key + "/members", Last(key))).Select(t => t.Value.Json), query);
        }

        // GET /users/{id}/chats: the chats that hold the user as a member.
        private HttpResponseMessage OnGetChats(string key, Dictionary<string, string> query, byte[] body, Grant grant)
        {
            Get(key);
            return Page(key + "/chats", Children("/chats").Where(c => InChat(c.Key, Last(key))).Select(c => c.Value.Json), query);
        }

        private bool InChat(string chat, string userId)
        {
            return (Find(chat)?.Json["members"] as JsonArray ?? new JsonArray()).Any(m => string.Equals((string)m?["userId"], userId, StringComparison.OrdinalIgnoreCase));
        }

        /// <summary>/users/{id}/chats/{chatId}/… of a chat that holds the user turned into /chats/{chatId}/….</summary>
        private string ChatPath(string path)
        {
            string[] s = path.Split('/');
            return s.Length > 4 && s[1] == "users" && string.Equals(s[3], "chats", StringComparison.OrdinalIgnoreCase) && InChat(Key("/chats/" + s[4]), s[2]) ? "/" + string.Join("/", s.Skip(3)) : path;
        }

        // GET /teams/{id}/incomingChannels: the channels of other teams shared with this one.
        private HttpResponseMessage OnGetIncomingChannels(string key, Dictionary<string, string> query, byte[] body, Grant grant)
        {
            return Page(key + "/incomingchannels", items.Where(i => Last(Parent(i.Key)) == "sharedwithteams" && Last(i.Key) == Last(key)).OrderBy(i => i.Value.Seq).Select(i => Get(Parent(Parent(i.Key))).Json).ToList(), query);
        }

        private bool HoldsMember(string members, string userId)
        {
            return Children(members).Any(m => string.Equals((string)m.Value.Json["userId"], userId, StringComparison.OrdinalIgnoreCase));
        }
    }
}
