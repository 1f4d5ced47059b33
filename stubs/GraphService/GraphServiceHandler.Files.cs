// Part of the Graph stand-in: OneDrive drives and drive items. Each user, site or group gets its drive on first use
// (with a root folder); items are kept flat under /drives/{id}/items with their parentReference, addressed by id,
// "root", "special/{name}" or a "root:/path:" path; children, content (with versions and byte ranges), delta,
// copy, move, search, recent, check-in/out, sharing links, invitations, follow, and upload sessions whose ranges
// are PUT to the upload host without a token.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Text.Json.Nodes;

namespace GraphService
{
    public partial class GraphServiceHandler
    {
        public const string DriveUploadHost = "contoso-my.sharepoint.com";

        private class UploadState
        {
            public string DriveId;
            public string ParentId;
            public string Name;
            public MemoryStream Data = new MemoryStream();
        }

        private readonly Dictionary<string, string> drives = new Dictionary<string, string>();
        private readonly Dictionary<string, UploadState> uploads = new Dictionary<string, UploadState>();
        private readonly HashSet<string> followed = new HashSet<string>();

        /// <summary>Answers a drive request, or rewrites its key to where the item lives and returns null for the generic tree.</summary>
        private HttpResponseMessage Drive(HttpRequestMessage request, ref string key, Dictionary<string, string> query, byte[] body, string contentType, Grant grant)
        {
            string method = request.Method.Method;
            string[] s = key.Split('/');
            string driveId;
            int at;

            if (s.Length > 2 && s[1] == "drives")
            {
                driveId = s[2];
                at = 3;
            }
            else if (s.Length > 1 && s[1] == "drive")
            {
                driveId = DriveOf("/users/" + (grant.UserId ?? throw Fail(HttpStatusCode.BadRequest, "BadRequest", "/drive request is only valid with delegated authentication flow.")));
                at = 2;
            }
            else if (s.Length > 3 && (s[1] == "users" || s[1] == "sites" || s[1] == "groups") && s[3] == "drive")
            {
                driveId = DriveOf("/" + s[1] + "/" + s[2]);
                at = 4;
            }
            else if (s.Length == 4 && (s[1] == "users" || s[1] == "sites" || s[1] == "groups") && s[3] == "drives" && method == "GET")
            {
                return Page(key, new[] { Get("/drives/" + DriveOf("/" + s[1] + "/" + s[2])).Json }, query);
            }
            else
            {
                return null;
            }

            string drive = "/drives/" + driveId;
            Get(drive);
            string[] rest = s.Skip(at).ToArray();

            if (rest.Length == 0 || rest.SequenceEqual(new[] { "items", "delta" }))
            {
                key = drive + (rest.Length == 0 ? "" : "/items/delta");
                return null;
            }

            switch (rest[0])
            {
                case "search":
                    string text = (query.GetValueOrDefault("$search") ?? query.GetValueOrDefault("q") ?? "").Trim('"', '\'');
                    return Page(key, DriveItems(driveId).Select(i => i.Value.Json).Where(i => ((string)i["name"] ?? "").Contains(text, StringComparison.OrdinalIgnoreCase) && i["root"] == null), query);
                case "recent":
                    return Page(key, DriveItems(driveId).Where(i => i.Value.Json["root"] == null).OrderByDescending(i => i.Value.Version).Select(i => i.Value.Json), query);
                case "following":
                    return Page(key, items.Where(i => followed.Contains(grant.UserId + i.Key)).Select(i => i.Value.Json), query);
                case "sharedwithme":
                    string mail = (string)Get("/users/" + grant.UserId).Json["mail"];
                    return Page(key, items.Where(i => i.Key.StartsWith("/drives/", StringComparison.Ordinal) && i.Key.Count(c => c == '/') == 4 && !i.Key.StartsWith(drive + "/", StringComparison.Ordinal) && items.Any(p => Parent(p.Key) == i.Key + "/permissions" && string.Equals((string)p.Value.Json["grantedTo"]?["user"]?["email"], mail, StringComparison.OrdinalIgnoreCase))).Select(i => i.Value.Json), query);
            }

            string itemId;
            int next;

            if (rest[0] == "root" || rest[0] == "root:")
            {
                itemId = RootOf(driveId);
                next = 1;
            }
            else if (rest[0] == "items" && rest.Length > 1)
            {
                itemId = rest[1];
                next = 2;
            }
            else if (rest[0] == "special" && rest.Length > 1)
            {
                itemId = SpecialFolder(driveId, rest[1]);
                next = 2;
            }
            else
            {
                return null;
            }

            string newName = null;

            if (rest[0] == "root:")
            {
                // A path from the root: its segments run to the one that ends with ':' (or to the end). Names keep their case from the request.
                string[] original = Uri.UnescapeDataString(request.RequestUri.AbsolutePath).TrimEnd('/').Split('/');
                string[] names = original.Skip(original.Length - s.Length + at + 1).ToArray();
                int count = Array.FindIndex(names, n => n.EndsWith(":", StringComparison.Ordinal)) + 1;
                count = count == 0 ? names.Length : count;
                next += count;
                bool creates = (method == "PUT" && rest.Skip(next).SequenceEqual(new[] { "content" })) || (method == "POST" && rest.Skip(next).SequenceEqual(new[] { "createuploadsession" }));
                List<string> path = names.Take(count).Select(n => n.TrimEnd(':')).Where(n => n.Length > 0).ToList();

                for (int i = 0; i < path.Count; i++)
                {
                    string child = DriveItems(driveId).Where(c => (string)c.Value.Json["parentReference"]?["id"] == itemId && string.Equals((string)c.Value.Json["name"], path[i], StringComparison.OrdinalIgnoreCase)).Select(c => (string)c.Value.Json["id"]).FirstOrDefault();

                    if (child == null && !creates)
                    {
                        throw Fail(HttpStatusCode.NotFound, "itemNotFound", "The resource could not be found.");
                    }

                    if (child == null && i == path.Count - 1)
                    {
                        newName = path[i];
                        break;
                    }

                    itemId = child ?? (string)AddItem(driveId, itemId, new JsonObject { ["name"] = path[i], ["folder"] = new JsonObject() })["id"];
                }
            }

            string item = drive + "/items/" + itemId;
            string[] tail = rest.Skip(next).ToArray();

            if (newName == null)
            {
                Get(item);
            }

            switch (method + " " + string.Join("/", tail.Length > 1 && tail[0] == "versions" ? new[] { tail[0], "*" }.Concat(tail.Skip(2)) : tail))
            {
                case "GET children":
                    return Page(key, Children(driveId, itemId).Select(c => c.Value.Json), query);
                case "POST children":
                    return Json(HttpStatusCode.Created, AddItem(driveId, itemId, Body(body)));
                case "PUT content":
                    if (newName != null)
                    {
                        item = drive + "/items/" + (string)AddItem(driveId, itemId, new JsonObject { ["name"] = newName, ["file"] = new JsonObject() })["id"];
                    }

                    return Json(newName != null ? HttpStatusCode.Created : HttpStatusCode.OK, SetContent(item, body, contentType));
                case "GET content":
                    return Content(Get(item), request);
                case "GET delta":
                    key = drive + "/items/delta";
                    return null;
                case "DELETE ":
                    foreach (string descendant in Descendants(driveId, itemId).ToList())
                    {
                        Remove(drive + "/items/" + descendant);
                    }

                    break;
                case "POST versions/*/restoreversion":
                    Entry version = Get(item + "/versions/" + tail[1]);
                    SetContent(item, version.Content, version.ContentType);
                    return new HttpResponseMessage(HttpStatusCode.NoContent);
                case "POST copy":
                    return Copy(driveId, itemId, Body(body));
                case "POST checkout":
                case "POST checkin":
                    Entry entry = Get(item);
                    entry.Json["publication"] = new JsonObject { ["level"] = tail[0] == "checkout" ? "checkout" : "published" };
                    entry.Version = ++clock;
                    return new HttpResponseMessage(HttpStatusCode.NoContent);
                case "POST createlink":
                    JsonObject link = Body(body);
                    string type = (string)link["type"] ?? "view";
                    JsonObject permission = new JsonObject { ["roles"] = new JsonArray(type == "edit" ? "write" : "read"), ["link"] = new JsonObject { ["type"] = type, ["scope"] = (string)link["scope"] ?? "anonymous" } };
                    Add(item + "/permissions", permission);
                    permission["link"]["webUrl"] = "https://" + DriveUploadHost + "/:u:/g/" + (string)permission["id"];
                    return Json(HttpStatusCode.Created, permission);
                case "POST invite":
                case "POST microsoft.graph.invite":
                    JsonObject invitation = Body(body);
                    JsonArray granted = new JsonArray();

                    foreach (JsonNode recipient in invitation["recipients"]?.AsArray() ?? new JsonArray())
                    {
                        granted.Add(Add(item + "/permissions", new JsonObject { ["roles"] = invitation["roles"]?.DeepClone() ?? new JsonArray("read"), ["grantedTo"] = new JsonObject { ["user"] = new JsonObject { ["email"] = (string)recipient["email"] } }, ["invitation"] = new JsonObject { ["email"] = (string)recipient["email"], ["signInRequired"] = (bool?)invitation["requireSignIn"] ?? true } }).DeepClone());
                    }

                    return Json(HttpStatusCode.OK, new JsonObject { ["value"] = granted });
                case "POST follow":
                    followed.Add(grant.UserId + item);
                    return Json(HttpStatusCode.OK, Get(item).Json);
                case "POST unfollow":
                    followed.Remove(grant.UserId + item);
                    return new HttpResponseMessage(HttpStatusCode.NoContent);
                case "POST createuploadsession":
                    string session = Guid.NewGuid().ToString("N");
                    uploads[session] = newName != null ? new UploadState { DriveId = driveId, ParentId = itemId, Name = newName } : new UploadState { DriveId = driveId, ParentId = (string)Get(item).Json["parentReference"]?["id"], Name = (string)Get(item).Json["name"] };
                    return Json(HttpStatusCode.OK, new JsonObject { ["uploadUrl"] = "https://" + DriveUploadHost + "/upload/" + session, ["expirationDateTime"] = DateTime.UtcNow.AddHours(1).ToString("s") + "Z", ["nextExpectedRanges"] = new JsonArray("0-") });
            }

            key = item + (tail.Length > 0 ? "/" + string.Join("/", tail) : "");
            return null;
        }

        /// <summary>A PUT of one byte range to an upload session's URL (no token, as for the service's pre-authenticated upload URLs).</summary>
        private HttpResponseMessage Upload(HttpRequestMessage request, byte[] body)
        {
            UploadState state;
            string session = request.RequestUri.AbsolutePath.Split('/').Last();

            if (request.Method != HttpMethod.Put || !uploads.TryGetValue(session, out state))
            {
                return Error(HttpStatusCode.NotFound, "itemNotFound", "The upload session does not exist or has expired.");
            }

            System.Net.Http.Headers.ContentRangeHeaderValue range = request.Content?.Headers.ContentRange;

            if (range == null || range.From != state.Data.Length || range.To - range.From + 1 != body.Length || !range.Length.HasValue)
            {
                return Error(HttpStatusCode.RequestedRangeNotSatisfiable, "invalidRange", "The uploaded fragment does not fit the next expected range.");
            }

            state.Data.Write(body, 0, body.Length);

            if (state.Data.Length < range.Length.Value)
            {
                return Json(HttpStatusCode.Accepted, new JsonObject { ["expirationDateTime"] = DateTime.UtcNow.AddHours(1).ToString("s") + "Z", ["nextExpectedRanges"] = new JsonArray(state.Data.Length + "-") });
            }

            uploads.Remove(session);
            string existing = DriveItems(state.DriveId).Where(c => (string)c.Value.Json["parentReference"]?["id"] == state.ParentId && string.Equals((string)c.Value.Json["name"], state.Name, StringComparison.OrdinalIgnoreCase)).Select(c => c.Key).FirstOrDefault();
            string item = existing ?? "/drives/" + state.DriveId + "/items/" + (string)AddItem(state.DriveId, state.ParentId, new JsonObject { ["name"] = state.Name, ["file"] = new JsonObject() })["id"];
            return Json(existing != null ? HttpStatusCode.OK : HttpStatusCode.Created, SetContent(item, state.Data.ToArray(), "application/octet-stream"));
        }

        /// <summary>The id of the drive of a user, site or group, made with its root folder on first use.</summary>
        private string DriveOf(string owner)
        {
            string driveId;

            if (!drives.TryGetValue(owner, out driveId))
            {
                Entry user = owner.StartsWith("/users/", StringComparison.Ordinal) ? Get(owner) : null;
                JsonObject drive = Add("/drives", new JsonObject { ["name"] = "OneDrive", ["driveType"] = "business" });
                driveId = (string)drive["id"];

                if (user != null)
                {
                    drive["owner"] = new JsonObject { ["user"] = new JsonObject { ["id"] = (string)user.Json["id"], ["displayName"] = (string)user.Json["displayName"] } };
                }

                drives[owner] = driveId;
                AddItem(driveId, null, new JsonObject { ["name"] = "root", ["root"] = new JsonObject(), ["folder"] = new JsonObject() });
            }

            return driveId;
        }

        private string RootOf(string driveId)
        {
            return DriveItems(driveId).Where(i => i.Value.Json["root"] != null).Select(i => (string)i.Value.Json["id"]).First();
        }

        private static readonly Dictionary<string, string> specialFolders = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase) { ["documents"] = "Documents", ["photos"] = "Photos", ["cameraRoll"] = "Camera Roll", ["appRoot"] = "Apps", ["music"] = "Music", ["recordings"] = "Recordings" };

        private string SpecialFolder(string driveId, string name)
        {
            string root = RootOf(driveId);
            string canonical = specialFolders.Keys.FirstOrDefault(k => string.Equals(k, name, StringComparison.OrdinalIgnoreCase)) ?? throw Fail(HttpStatusCode.BadRequest, "invalidRequest", "Unknown special folder '" + name + "'.");
            string id = Children(driveId, root).Where(i => (string)i.Value.Json["specialFolder"]?["name"] == canonical).Select(i => (string)i.Value.Json["id"]).FirstOrDefault();
            return id ?? (string)AddItem(driveId, root, new JsonObject { ["name"] = specialFolders[canonical], ["folder"] = new JsonObject(), ["specialFolder"] = new JsonObject { ["name"] = canonical } })["id"];
        }

        private IEnumerable<KeyValuePair<string, Entry>> DriveItems(string driveId)
        {
            return Children("/drives/" + driveId + "/items");
        }

        private IEnumerable<KeyValuePair<string, Entry>> Children(string driveId, string parentId)
        {
            return DriveItems(driveId).Where(i => (string)i.Value.Json["parentReference"]?["id"] == parentId);
        }

        private IEnumerable<string> Descendants(string driveId, string parentId)
        {
            foreach (string child in Children(driveId, parentId).Select(i => (string)i.Value.Json["id"]).ToList())
            {
                foreach (string descendant in Descendants(driveId, child))
                {
                    yield return descendant;
                }

                yield return child;
            }
        }

        private JsonObject AddItem(string driveId, string parentId, JsonObject item)
        {
            item["parentReference"] = parentId == null ? new JsonObject { ["driveId"] = driveId } : new JsonObject { ["driveId"] = driveId, ["id"] = parentId };
            string now = DateTime.UtcNow.ToString("s") + "Z";
            item["createdDateTime"] = now;
            item["lastModifiedDateTime"] = now;
            return Add("/drives/" + driveId + "/items", item);
        }

        /// <summary>Stores an item's content and files it as a new version.</summary>
        private JsonObject SetContent(string item, byte[] content, string contentType)
        {
            Entry entry = Get(item);
            entry.Content = content;
            entry.ContentType = contentType;
            entry.Version = ++clock;
            entry.Json["size"] = content.Length;
            entry.Json["file"] = new JsonObject { ["mimeType"] = contentType ?? "application/octet-stream" };
            entry.Json["lastModifiedDateTime"] = DateTime.UtcNow.ToString("s") + "Z";
            JsonObject version = Add(item + "/versions", new JsonObject { ["size"] = content.Length, ["lastModifiedDateTime"] = entry.Json["lastModifiedDateTime"].DeepClone() });
            Entry stored = Get(item + "/versions/" + (string)version["id"]);
            stored.Content = content;
            stored.ContentType = contentType;
            return entry.Json;
        }

        private static HttpResponseMessage Content(Entry entry, HttpRequestMessage request)
        {
            byte[] content = entry.Content ?? new byte[0];
            System.Net.Http.Headers.RangeItemHeaderValue range = request.Headers.Range?.Ranges.FirstOrDefault();
            long from = range?.From ?? 0;
            long to = Math.Min(range?.To ?? content.Length - 1, content.Length - 1);
            HttpResponseMessage response = new HttpResponseMessage(range != null ? HttpStatusCode.PartialContent : HttpStatusCode.OK) { Content = new ByteArrayContent(content.Skip((int)from).Take((int)(to - from + 1)).ToArray()) };
            response.Content.Headers.TryAddWithoutValidation("Content-Type", entry.ContentType ?? "application/octet-stream");
            return response;
        }

        /// <summary>Copies an item (with what it holds) under the destination folder and answers 202 with the monitor URL of the finished job.</summary>
        private HttpResponseMessage Copy(string driveId, string itemId, JsonObject body)
        {
            string targetDrive = (string)body["parentReference"]?["driveId"] ?? driveId;
            string targetParent = (string)body["parentReference"]?["id"] ?? (string)Get("/drives/" + driveId + "/items/" + itemId).Json["parentReference"]?["id"];
            Get("/drives/" + targetDrive + "/items/" + targetParent);
            string copy = CopyItem(driveId, itemId, targetDrive, targetParent, (string)body["name"]);
            JsonObject job = Add("/monitor", new JsonObject { ["operation"] = "itemCopy", ["status"] = "completed", ["percentageComplete"] = 100, ["resourceId"] = copy });
            HttpResponseMessage response = new HttpResponseMessage(HttpStatusCode.Accepted);
            response.Headers.Location = new Uri(Root + "/monitor/" + (string)job["id"]);
            return response;
        }

        private string CopyItem(string driveId, string itemId, string targetDrive, string targetParent, string name)
        {
            Entry source = Get("/drives/" + driveId + "/items/" + itemId);
            JsonObject json = (JsonObject)source.Json.DeepClone();
            json.Remove("publication");

            if (name != null)
            {
                json["name"] = name;
            }

            string copy = (string)AddItem(targetDrive, targetParent, json)["id"];
            Entry target = Get("/drives/" + targetDrive + "/items/" + copy);
            target.Content = source.Content;
            target.ContentType = source.ContentType;

            foreach (string child in Children(driveId, itemId).Select(i => (string)i.Value.Json["id"]).ToList())
            {
                CopyItem(driveId, child, targetDrive, copy, null);
            }

            return copy;
        }
    }
}
