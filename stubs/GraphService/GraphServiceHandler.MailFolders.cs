// Part of the Graph stand-in: a mailbox's well-known mail folders (inbox, drafts, sentitems, …, made when the
// mailbox is first used, and their names resolved to the folders' ids), the mailbox settings singleton with its
// automaticRepliesSetting, and the moving and copying of mail folders.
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
        private static readonly string[][] wellKnownFolders =
        {
            new[] { "inbox", "Inbox" }, new[] { "drafts", "Drafts" }, new[] { "sentitems", "Sent Items" }, new[] { "deleteditems", "Deleted Items" },
            new[] { "outbox", "Outbox" }, new[] { "junkemail", "Junk Email" }, new[] { "archive", "Archive" }, new[] { "conversationhistory", "Conversation History" }
        };

        private readonly Dictionary<string, Dictionary<string, string>> mailboxFolders = new Dictionary<string, Dictionary<string, string>>();

        /// <summary>A /users/{id}/mailFolders/… path with a well-known folder name turned into the folder's id; the mailbox settings made on first use.</summary>
        private string MailboxPath(string path)
        {
            string[] segments = path.Split('/');

            if (segments.Length < 4 || segments[1] != "users")
            {
                return path;
            }

            string user = Key("/users/" + segments[2]);
            string area = segments[3].ToLowerInvariant();

            if (Find(user) == null)
            {
                return path;
            }

            if (area == "mailfolders")
            {
                string id;
                Dictionary<string, string> folders = MailboxFolders(user);

                if (segments.Length > 4 && folders.TryGetValue(segments[4].ToLowerInvariant(), out id))
                {
                    segments[4] = id;
                }

                // Graph reaches every folder as mailFolders/{id}, however deep it is: a child folder's own key is used.
                string nested = segments.Length > 4 && LooksLikeId(segments[4]) && Find(Key(user + "/mailfolders/" + segments[4])) == null ? items.Keys.FirstOrDefault(k => k.StartsWith(user + "/mailfolders/", StringComparison.Ordinal) && Last(k) == segments[4].ToLowerInvariant() && Last(Parent(k)) == "childfolders") : null;

                return nested != null ? string.Join("/", new[] { nested }.Concat(segments.Skip(5))) : string.Join("/", segments);
            }

            if (area == "mailboxsettings")
            {
                JsonObject settings = MailboxSettings(user);

                if (segments.Length == 5)
                {
                    KeyValuePair<string, JsonNode> part = settings.FirstOrDefault(p => string.Equals(p.Key, segments[4], StringComparison.OrdinalIgnoreCase));
                    items[Key(path)] = new Entry { Json = part.Value is JsonObject value ? (JsonObject)value.DeepClone() : throw Fail(HttpStatusCode.NotFound, "itemNotFound", "The resource '" + path + "' could not be found."), Seq = ++clock, Version = clock };
                }
            }

            return path;
        }

        private Dictionary<string, string> MailboxFolders(string user)
        {
            Dictionary<string, string> folders;

            if (!mailboxFolders.TryGetValue(user, out folders))
            {
                folders = mailboxFolders[user] = new Dictionary<string, string>();

                foreach (string[] folder in wellKnownFolders)
                {
                    folders[folder[0]] = (string)Add(user + "/mailfolders", new JsonObject { ["displayName"] = folder[1] })["id"];
                }
            }

            return folders;
        }

        private JsonObject MailboxSettings(string user)
        {
            Entry entry = Find(user + "/mailboxsettings");

            if (entry == null)
            {
                JsonObject settings = new JsonObject
                {
                    ["timeZone"] = "UTC",
                    ["automaticRepliesSetting"] = new JsonObject { ["status"] = "disabled", ["externalAudience"] = "all", ["internalReplyMessage"] = "", ["externalReplyMessage"] = "" },
                    ["workingHours"] = new JsonObject { ["daysOfWeek"] = new JsonArray("monday", "tuesday", "wednesday", "thursday", "friday"), ["startTime"] = "08:00:00.0000000", ["endTime"] = "17:00:00.0000000", ["timeZone"] = new JsonObject { ["name"] = "UTC" } }
                };

                entry = items[user + "/mailboxsettings"] = new Entry { Json = settings, Seq = ++clock, Version = clock };
            }

            return entry.Json;
        }

        /// <summary>The key of a user's mail folder (top level or a child at any depth) by its id or well-known name.</summary>
        private string FolderKey(string user, string id)
        {
            string known;
            id = MailboxFolders(user).TryGetValue((id ?? "").ToLowerInvariant(), out known) ? known : (id ?? "").ToLowerInvariant();
            string key = items.Keys.FirstOrDefault(k => k.StartsWith(user + "/mailfolders/", StringComparison.Ordinal) && Last(k) == id && (Last(Parent(k)) == "mailfolders" || Last(Parent(k)) == "childfolders"));
            return key ?? throw Fail(HttpStatusCode.NotFound, "ErrorItemNotFound", "The destination folder '" + id + "' could not be found.");
        }

        // move and copy of a mail folder (the actions themselves are in GraphServiceHandler.Mail.cs, shared with messages):
        // the folder or message, with all under it, goes (or a copy of it goes) under the destination folder.
        private HttpResponseMessage MoveOrCopy(string key, string destinationId, bool copy)
        {
            Get(key);
            string user = string.Join("/", key.Split('/').Take(3));
            string destination = FolderKey(user, destinationId);
            string collection = destination + (Last(Parent(key)) == "messages" ? "/messages" : "/childfolders");

            if (destination == key || destination.StartsWith(key + "/", StringComparison.Ordinal))
            {
                throw Fail(HttpStatusCode.BadRequest, "ErrorMoveCopyFailed", "A folder cannot be moved or copied into itself.");
            }

            Dictionary<string, string> ids = new Dictionary<string, string>();
            List<KeyValuePair<string, Entry>> moving = items.Where(i => i.Key == key || i.Key.StartsWith(key + "/", StringComparison.Ordinal)).OrderBy(i => i.Key.Length).ToList();

            if (!copy)
            {
                Remove(key);
            }

            foreach (KeyValuePair<string, Entry> item in moving)
            {
                string[] segments = (Last(key) + item.Key.Substring(key.Length)).Split('/');

                for (int i = 0; copy && i < segments.Length; i += 2)
                {
                    segments[i] = ids.TryGetValue(segments[i], out string id) ? id : ids[segments[i]] = Guid.NewGuid().ToString("N");
                }

                JsonObject json = (JsonObject)item.Value.Json.DeepClone();
                json["id"] = segments[segments.Length - 1];

                if (item.Key == key)
                {
                    json["parentFolderId"] = Last(destination);
                }
                else if (ids.TryGetValue((string)json["parentFolderId"] ?? "", out string parent))
                {
                    json["parentFolderId"] = parent;
                }

                items[collection + "/" + string.Join("/", segments)] = new Entry { Json = json, Seq = ++clock, Version = clock, Content = item.Value.Content, ContentType = item.Value.ContentType };
            }

            return Json(HttpStatusCode.Created, items[collection + "/" + (copy ? ids[Last(key)] : Last(key))].Json);
        }
    }
}
