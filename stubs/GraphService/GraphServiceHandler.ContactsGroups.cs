// Part of the Graph stand-in (GraphServiceHandler): what the contacts and groups calls need beyond the generic tree: a
// contact or child contact folder addressed by its own id wherever it is held, a child folder's parentFolderId; members
// and owners bound when a group is made or added by reference ($ref), memberOf and transitive lists computed from them,
// deleted groups kept under /directory/deletedItems (and taken out of the groups that held them), and addFavorite.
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
        private const string DeletedGroups = "/directory/deleteditems/microsoft.graph.group";

        /// <summary>A /users/{id}/contacts/{id} or /users/{id}/contactFolders/{id} path of a contact or child folder held in a contact folder turned into its own key.</summary>
        private string ContactsPath(string path)
        {
            string[] segments = path.Split('/');
            string area = segments.Length > 4 && segments[1] == "users" ? segments[3].ToLowerInvariant() : null;

            if (area != "contacts" && area != "contactfolders" || !LooksLikeId(segments[4]) || Find(Key(string.Join("/", segments.Take(5)))) != null)
            {
                return path;
            }

            string user = Key("/users/" + segments[2]);
            string nested = items.Keys.FirstOrDefault(k => k.StartsWith(user + "/contactfolders/", StringComparison.Ordinal) && Last(k) == segments[4].ToLowerInvariant() && Last(Parent(k)) == (area == "contacts" ? "contacts" : "childfolders"));
            return nested != null ? string.Join("/", new[] { nested }.Concat(segments.Skip(5))) : path;
        }

        /// <summary>POST …/childFolders of a contact (or mail) folder: the new folder with its parentFolderId.</summary>
        private HttpResponseMessage OnChildFolders(string key, Dictionary<string, string> query, byte[] body, Grant grant)
        {
            JsonObject folder = Body(body);
            folder["parentFolderId"] = Last(key);
            return Json(HttpStatusCode.Created, Add(key + "/childfolders", folder));
        }

        /// <summary>POST /groups: the group, with the users and groups that members@odata.bind and owners@odata.bind name as its members and owners.</summary>
        private HttpResponseMessage OnGroups(string key, Dictionary<string, string> query, byte[] body, Grant grant)
        {
            JsonObject group = Body(body);
            List<KeyValuePair<string, JsonObject>> bound = new List<KeyValuePair<string, JsonObject>>();

            foreach (string relation in new[] { "members", "owners" })
            {
                foreach (JsonNode link in group[relation + "@odata.bind"] as JsonArray ?? new JsonArray())
                {
                    bound.Add(new KeyValuePair<string, JsonObject>(relation, Bound((string)link, grant)));
                }

                group.Remove(relation + "@odata.bind");
            }

            Add(key + "/groups", group);

            foreach (KeyValuePair<string, JsonObject> reference in bound)
            {
                items[key + "/groups/" + group["id"] + "/" + reference.Key + "/" + reference.Value["id"]] = new Entry { Json = reference.Value, Seq = ++clock, Version = clock };
            }

            return Json(HttpStatusCode.Created, group);
        }

        /// <summary>The user or group an @odata.id or @odata.bind link names.</summary>
        private JsonObject Bound(string link, Grant grant)
        {
            return DirectoryObject(link.StartsWith(Root, StringComparison.OrdinalIgnoreCase) ? link.Substring(Root.Length) : link, grant);
        }

        /// <summary>POST …/members/$ref or …/owners/$ref with {"@odata.id": "…/users/{id}", "…/groups/{id}", "…/directoryObjects/{id}" or "…/me"}.</summary>
        private HttpResponseMessage OnRef(string key, Dictionary<string, string> query, byte[] body, Grant grant)
        {
            Get(Parent(key));
            string target = (string)Body(body)["@odata.id"] ?? throw Fail(HttpStatusCode.BadRequest, "BadRequest", "The @odata.id of the object to add is missing.");
            JsonObject member = Bound(target, grant);

            if (Find(key + "/" + member["id"]) != null)
            {
                throw Fail(HttpStatusCode.BadRequest, "Request_BadRequest", "One or more added object references already exist for the following modified properties: '" + Last(key) + "'.");
            }

            items[key + "/" + member["id"]] = new Entry { Json = member, Seq = ++clock, Version = clock };
            return new HttpResponseMessage(HttpStatusCode.NoContent);
        }

        /// <summary>A copy of the user or group a path names, with its @odata.type.</summary>
        private JsonObject DirectoryObject(string path, Grant grant)
        {
            string[] segments = path.Trim('/').Split('/');
            string id = segments.Length > 1 ? segments[1].ToLowerInvariant() : null;

            if (segments[0] == "me")
            {
                return Typed("/users/" + grant.UserId, "user");
            }

            if (segments[0] == "users" && id != null && id.Contains('@'))
            {
                id = UserIdOf(id) ?? id;
            }

            if (segments[0] == "directoryObjects" && Find("/groups/" + id) != null || segments[0] == "groups")
            {
                return Typed("/groups/" + id, "group");
            }

            return Typed("/users/" + id, "user");
        }

        private JsonObject Typed(string key, string type)
        {
            JsonObject json = (JsonObject)Get(key).Json.DeepClone();
            json["@odata.type"] = "#microsoft.graph." + type;
            return json;
        }

        /// <summary>GET /groups/{id}/memberOf (also /users/{id}/memberOf): the groups that hold it as a member.</summary>
        private HttpResponseMessage OnGetMemberOf(string key, Dictionary<string, string> query, byte[] body, Grant grant)
        {
            Get(key);
            return Page(key + "/memberof", Containers(Last(key), false), query);
        }

        /// <summary>GET /users/{id}/memberOf/microsoft.graph.group: the groups that hold it as a member.</summary>
        private HttpResponseMessage GetMemberOfGroup(string key, Dictionary<string, string> query, Grant grant)
        {
            string owner = Parent(Parent(key));
            Get(owner);
            return Page(key, Containers(Last(owner), false), query);
        }

        private HttpResponseMessage OnGetTransitiveMemberOf(string key, Dictionary<string, string> query, byte[] body, Grant grant)
        {
            Get(key);
            return Page(key + "/transitivememberof", Containers(Last(key), true), query);
        }

        /// <summary>GET /groups/{id}/transitiveMembers: its members and, through member groups, theirs.</summary>
        private HttpResponseMessage OnGetTransitiveMembers(string key, Dictionary<string, string> query, byte[] body, Grant grant)
        {
            Get(key);
            Dictionary<string, JsonObject> found = new Dictionary<string, JsonObject>();
            Queue<string> groups = new Queue<string>(new[] { key });

            while (groups.Count > 0)
            {
                foreach (JsonObject member in Children(groups.Dequeue() + "/members").Select(i => i.Value.Json))
                {
                    if (found.TryAdd((string)member["id"], member) && (string)member["@odata.type"] == "#microsoft.graph.group")
                    {
                        groups.Enqueue("/groups/" + member["id"]);
                    }
                }
            }

            return Page(key + "/transitivemembers", found.Values, query);
        }

        private IEnumerable<JsonObject> Containers(string id, bool transitive)
        {
            Dictionary<string, JsonObject> found = new Dictionary<string, JsonObject>();
            Queue<string> ids = new Queue<string>(new[] { id });

            while (ids.Count > 0)
            {
                string member = ids.Dequeue();

                foreach (KeyValuePair<string, Entry> group in Children("/groups").Where(g => Find(g.Key + "/members/" + member) != null).ToList())
                {
                    if (found.TryAdd(Last(group.Key), Typed(group.Key, "group")) && transitive)
                    {
                        ids.Enqueue(Last(group.Key));
                    }
                }
            }

            return found.Values;
        }

        /// <summary>A deleted group stays listed under /directory/deletedItems/microsoft.graph.group and leaves the groups it was a member or owner of.</summary>
        partial void Deleting(string key, Entry entry)
        {
            if (Parent(key) == "/groups")
            {
                JsonObject group = (JsonObject)entry.Json.DeepClone();
                group["deletedDateTime"] = DateTime.UtcNow.ToString("s") + "Z";
                items[DeletedGroups + "/" + Last(key)] = new Entry { Json = group, Seq = ++clock, Version = clock };

                foreach (string reference in items.Keys.Where(k => k.StartsWith("/groups/", StringComparison.Ordinal) && Last(k) == Last(key) && (Last(Parent(k)) == "members" || Last(Parent(k)) == "owners")).ToList())
                {
                    Remove(reference);
                }
            }
        }

        /// <summary>POST /groups/{id}/addFavorite: the group joins the signed-in user's favorite groups.</summary>
        private HttpResponseMessage OnAddFavorite(string key, Dictionary<string, string> query, byte[] body, Grant grant)
        {
            Get(key);

            if (grant.UserId == null)
            {
                throw Fail(HttpStatusCode.BadRequest, "BadRequest", "addFavorite is only valid with delegated authentication flow.");
            }

            items["/users/" + grant.UserId + "/favoritegroups/" + Last(key)] = new Entry { Json = Typed(key, "group"), Seq = ++clock, Version = clock };
            return new HttpResponseMessage(HttpStatusCode.NoContent);
        }
    }
}
