// Part of the Graph service stand-in (GraphServiceHandler.cs). It adds what mail messages and their attachments need:
// a message found by id in whichever mail folder holds it (/messages/{id}), /messages listing all of a user's messages
// and a POST there making a draft, a message's MIME text (/messages/{id}/$value), an event message's event (/messages/{id}/event), the actions send, sendMail, reply,
// replyAll, forward, createReply, createReplyAll, createForward, move, copy and attachments/createUploadSession, and the
// pre-authorized upload URL that an attachment upload session hands out.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Text;
using System.Text.Json.Nodes;

namespace GraphService
{
    public partial class GraphServiceHandler
    {
        private const string UploadHost = "outlook.office.com";

        private class AttachmentUpload
        {
            public string Attachments;
            public JsonObject Item;
            public byte[] Content;
            public long Received;
        }

        private readonly Dictionary<string, AttachmentUpload> attachmentUploads = new Dictionary<string, AttachmentUpload>();

        partial void Route(string method, ref string key, Dictionary<string, string> query, byte[] body, ref HttpResponseMessage answer)
        {
            string[] segments = key.Split('/');

            if (method == "POST" && segments.Length > 5 && segments[1] == "users" && segments[3] == "mailfolders" && Last(key) == "messages")
            {
                answer = Json(HttpStatusCode.Created, File(UserOf(key), Last(Parent(key)), Body(body), null));
                return;
            }

            if (segments.Length < 4 || segments[1] != "users" || segments[3] != "messages")
            {
                return;
            }

            string user = "/users/" + segments[2];

            if (segments.Length == 4)
            {
                if (method == "GET")
                {
                    answer = Page(key, Messages(user).Select(i => i.Value.Json), query);
                }
                else if (method == "POST")
                {
                    answer = Json(HttpStatusCode.Created, File(user, "drafts", Body(body), null));
                }

                return;
            }

            string message = Messages(user).Select(i => i.Key).FirstOrDefault(k => Last(k) == segments[4]);

            if (message != null)
            {
                key = message + key.Substring((user + "/messages/" + segments[4]).Length);

                if (method == "GET" && segments.Length == 6 && segments[5] == "$value")
                {
                    answer = Mime(Get(message));
                }
            }
        }

        /// <summary>GET …/messages/{id}/event: the event an event message is about, held in the message as "event".</summary>
        private HttpResponseMessage GetEvent(string key, Dictionary<string, string> query, Grant grant)
        {
            return Json(HttpStatusCode.OK, Get(Parent(key)).Json["event"] as JsonObject ?? throw Fail(HttpStatusCode.NotFound, "itemNotFound", "The resource '" + key + "' could not be found."));
        }

        /// <summary>The messages of a user, in any mail folder.</summary>
        private IEnumerable<KeyValuePair<string, Entry>> Messages(string user)
        {
            return items.Where(i => i.Key.StartsWith(user + "/", StringComparison.Ordinal) && Last(Parent(i.Key)) == "messages").OrderBy(i => i.Value.Seq);
        }

        private string MailFolder(string user, string folder)
        {
            return FolderKey(user, folder) + "/messages";
        }

        private static string UserOf(string key)
        {
            return "/users/" + key.Split('/')[2];
        }

        /// <summary>Files a message in a mail folder, keeping its id if it has one.</summary>
        private JsonObject File(string user, string folder, JsonObject message, byte[] content)
        {
            string id = (string)message["id"] ?? Guid.NewGuid().ToString("N");
            message["id"] = id;
            message["parentFolderId"] = Last(Parent(MailFolder(user, folder)));
            items[MailFolder(user, folder) + "/" + id] = new Entry { Json = message, Seq = ++clock, Version = clock, Content = content };
            return message;
        }

        private static HttpResponseMessage Accepted()
        {
            return new HttpResponseMessage(HttpStatusCode.Accepted);
        }

        private HttpResponseMessage OnSend(string key, Dictionary<string, string> query, byte[] body, Grant grant)
        {
            JsonObject message = Get(key).Json;
            message["isDraft"] = false;
            message["sentDateTime"] = DateTime.UtcNow.ToString("s") + "Z";
            MoveOrCopy(key, "sentitems", false);
            return Accepted();
        }

        private HttpResponseMessage OnSendMail(string key, Dictionary<string, string> query, byte[] body, Grant grant)
        {
            string text = Encoding.UTF8.GetString(body).Trim();
            JsonObject message;
            byte[] mime = null;
            bool save = true;

            if (text.StartsWith("{", StringComparison.Ordinal))
            {
                JsonObject request = Body(body);
                message = request["message"] as JsonObject ?? throw Fail(HttpStatusCode.BadRequest, "ErrorInvalidRequest", "The message is missing.");
                message = (JsonObject)message.DeepClone();
                save = request["saveToSentItems"] == null || (bool)request["saveToSentItems"];
            }
            else
            {
                try
                {
                    mime = Convert.FromBase64String(text);
                }
                catch (FormatException)
                {
                    throw Fail(HttpStatusCode.BadRequest, "ErrorMimeContentInvalidBase64String", "Invalid base64 string for MIME content.");
                }

                message = FromMime(Encoding.UTF8.GetString(mime));
            }

            message["isDraft"] = false;
            message["sentDateTime"] = DateTime.UtcNow.ToString("s") + "Z";

            if (save)
            {
                File(key, "sentitems", message, mime);
            }

            return Accepted();
        }

        private HttpResponseMessage OnReply(string key, Dictionary<string, string> query, byte[] body, Grant grant)
        {
            Respond(key, body, "RE: ", false, false);
            return Accepted();
        }

        private HttpResponseMessage OnReplyAll(string key, Dictionary<string, string> query, byte[] body, Grant grant)
        {
            Respond(key, body, "RE: ", true, false);
            return Accepted();
        }

        private HttpResponseMessage OnForward(string key, Dictionary<string, string> query, byte[] body, Grant grant)
        {
            if (Last(Parent(key)) == "events")
            {
                return ForwardEvent(key, body);
            }

            Respond(key, body, "FW: ", false, false);
            return Accepted();
        }

        private HttpResponseMessage OnCreateReply(string key, Dictionary<string, string> query, byte[] body, Grant grant)
        {
            return Json(HttpStatusCode.Created, Respond(key, body, "RE: ", false, true));
        }

        private HttpResponseMessage OnCreateReplyAll(string key, Dictionary<string, string> query, byte[] body, Grant grant)
        {
            return Json(HttpStatusCode.Created, Respond(key, body, "RE: ", true, true));
        }

        private HttpResponseMessage OnCreateForward(string key, Dictionary<string, string> query, byte[] body, Grant grant)
        {
            return Json(HttpStatusCode.Created, Respond(key, body, "FW: ", false, true));
        }

        /// <summary>A reply, reply-all or forward of a message: filed in sent items, or in drafts when it is a draft.</summary>
        private JsonObject Respond(string key, byte[] body, string prefix, bool all, bool draft)
        {
            JsonObject original = Get(key).Json;
            JsonObject request = Body(body);
            JsonObject message = request["message"] is JsonObject given ? (JsonObject)given.DeepClone() : new JsonObject();
            message.Remove("id");
            message["subject"] ??= prefix + (string)original["subject"];
            message["conversationId"] = original["conversationId"]?.DeepClone() ?? (string)original["id"];

            if (prefix == "FW: ")
            {
                if (request["toRecipients"] != null)
                {
                    message["toRecipients"] = request["toRecipients"].DeepClone();
                }
            }
            else if (message["toRecipients"] == null)
            {
                JsonArray to = new JsonArray();

                if ((original["from"] ?? original["sender"]) is JsonObject from)
                {
                    to.Add(from.DeepClone());
                }

                if (all && original["toRecipients"] is JsonArray others)
                {
                    foreach (JsonNode other in others)
                    {
                        to.Add(other.DeepClone());
                    }

                    message["ccRecipients"] = original["ccRecipients"]?.DeepClone();
                }

                message["toRecipients"] = to;
            }

            if (request["comment"] != null)
            {
                message["body"] = new JsonObject { ["contentType"] = "text", ["content"] = (string)request["comment"] };
            }

            message["isDraft"] = draft;

            if (!draft)
            {
                message["sentDateTime"] = DateTime.UtcNow.ToString("s") + "Z";
            }

            return File(UserOf(key), draft ? "drafts" : "sentitems", message, null);
        }

        private HttpResponseMessage OnMove(string key, Dictionary<string, string> query, byte[] body, Grant grant)
        {
            return MoveOrCopy(key, Destination(body), false);
        }

        private HttpResponseMessage OnCopy(string key, Dictionary<string, string> query, byte[] body, Grant grant)
        {
            return MoveOrCopy(key, Destination(body), true);
        }

        private static string Destination(byte[] body)
        {
            return (string)Body(body)["destinationId"] ?? throw Fail(HttpStatusCode.BadRequest, "ErrorInvalidIdMalformed", "The destinationId is missing.");
        }

        /// <summary>The MIME text of a message: the one it was sent as, or one made from its subject, addresses and body.</summary>
        private static HttpResponseMessage Mime(Entry entry)
        {
            byte[] mime = entry.Content;

            if (mime == null)
            {
                JsonObject message = entry.Json;
                StringBuilder text = new StringBuilder();
                text.Append("From: ").Append(Addresses(message["from"] == null ? null : new JsonArray(message["from"].DeepClone()))).Append("\r\n");
                text.Append("To: ").Append(Addresses(message["toRecipients"] as JsonArray)).Append("\r\n");
                text.Append("Subject: ").Append((string)message["subject"]).Append("\r\n");
                text.Append("MIME-Version: 1.0\r\n");
                text.Append("Content-Type: ").Append((string)message["body"]?["contentType"] == "html" ? "text/html" : "text/plain").Append("; charset=utf-8\r\n\r\n");
                text.Append((string)message["body"]?["content"]);
                mime = Encoding.UTF8.GetBytes(text.ToString());
            }

            HttpResponseMessage response = new HttpResponseMessage(HttpStatusCode.OK) { Content = new ByteArrayContent(mime) };
            response.Content.Headers.ContentType = new MediaTypeHeaderValue("text/plain");
            return response;
        }

        private static string Addresses(JsonArray recipients)
        {
            return string.Join(", ", (recipients ?? new JsonArray()).Select(r => (string)r?["emailAddress"]?["address"]));
        }

        /// <summary>A message made from MIME text: subject and addresses from its headers, the rest as its text body.</summary>
        private static JsonObject FromMime(string mime)
        {
            int end = mime.IndexOf("\r\n\r\n", StringComparison.Ordinal);
            string head = end < 0 ? mime : mime.Substring(0, end);
            Dictionary<string, string> headers = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);

            foreach (string line in head.Split("\r\n"))
            {
                int colon = line.IndexOf(':');

                if (colon > 0)
                {
                    headers[line.Substring(0, colon).Trim()] = line.Substring(colon + 1).Trim();
                }
            }

            Func<string, JsonArray> recipients = name => new JsonArray((headers.GetValueOrDefault(name) ?? "").Split(',', StringSplitOptions.RemoveEmptyEntries | StringSplitOptions.TrimEntries).Select(a => (JsonNode)new JsonObject { ["emailAddress"] = new JsonObject { ["address"] = a } }).ToArray());
            JsonObject message = new JsonObject { ["subject"] = headers.GetValueOrDefault("Subject"), ["toRecipients"] = recipients("To"), ["body"] = new JsonObject { ["contentType"] = "text", ["content"] = end < 0 ? "" : mime.Substring(end + 4) } };

            if (headers.ContainsKey("From"))
            {
                message["from"] = recipients("From")[0]?.DeepClone();
            }

            return message;
        }

        private HttpResponseMessage OnCreateUploadSession(string key, Dictionary<string, string> query, byte[] body, Grant grant)
        {
            Get(Parent(key));
            JsonObject item = Body(body).FirstOrDefault(p => string.Equals(p.Key, "AttachmentItem", StringComparison.OrdinalIgnoreCase)).Value as JsonObject ?? throw Fail(HttpStatusCode.BadRequest, "ErrorInvalidRequest", "The AttachmentItem is missing.");
            long size = item["size"] == null ? 0 : (long)item["size"];
            string url = "https://" + UploadHost + "/api/v2.0/AttachmentSessions('" + Guid.NewGuid().ToString("N") + "')?authtoken=" + NewToken();
            attachmentUploads[url] = new AttachmentUpload { Attachments = key, Item = (JsonObject)item.DeepClone(), Content = new byte[size] };
            return Json(HttpStatusCode.Created, new JsonObject { ["uploadUrl"] = url, ["expirationDateTime"] = DateTime.UtcNow.AddHours(1).ToString("s") + "Z", ["nextExpectedRanges"] = new JsonArray("0-") });
        }

        /// <summary>A slice PUT to an attachment upload URL: the attachment is added once all its bytes are in.</summary>
        partial void PreAuthorized(HttpRequestMessage request, byte[] body, ref HttpResponseMessage answer)
        {
            if (request.RequestUri.Host != UploadHost)
            {
                return;
            }

            AttachmentUpload upload;

            if (!attachmentUploads.TryGetValue(request.RequestUri.AbsoluteUri, out upload) || request.Method != HttpMethod.Put)
            {
                answer = Error(HttpStatusCode.NotFound, "ErrorItemNotFound", "The upload session was not found.");
                return;
            }

            ContentRangeHeaderValue range = request.Content?.Headers.ContentRange;

            if (range == null || range.From != upload.Received || range.From + body.Length > upload.Content.Length)
            {
                answer = Error(HttpStatusCode.BadRequest, "InvalidContentRange", "The Content-Range does not follow the bytes received.");
                return;
            }

            Array.Copy(body, 0, upload.Content, upload.Received, body.Length);
            upload.Received += body.Length;

            if (upload.Received < upload.Content.Length)
            {
                answer = Json(HttpStatusCode.OK, new JsonObject { ["expirationDateTime"] = DateTime.UtcNow.AddHours(1).ToString("s") + "Z", ["nextExpectedRanges"] = new JsonArray(upload.Received + "-") });
                return;
            }

            attachmentUploads.Remove(request.RequestUri.AbsoluteUri);
            JsonObject attachment = new JsonObject { ["@odata.type"] = "#microsoft.graph.fileAttachment", ["name"] = upload.Item["name"]?.DeepClone(), ["contentType"] = upload.Item["contentType"]?.DeepClone() ?? "application/octet-stream", ["size"] = upload.Content.Length, ["isInline"] = upload.Item["isInline"]?.DeepClone() ?? false, ["contentBytes"] = Convert.ToBase64String(upload.Content) };
            Add(upload.Attachments, attachment);
            answer = new HttpResponseMessage(HttpStatusCode.Created);
            answer.Headers.Location = new Uri(Root + upload.Attachments + "/" + (string)attachment["id"]);
        }
    }
}
