/*
 * Asks the mail service to create a forward draft of an existing message by posting to that
 * message's createForward endpoint, and returns the Message built from the reply. Five overloads
 * fill in whatever the caller leaves out: a null comment, a null message, or a new UserId(). All
 * of them end in the full overload, which builds the URL and JSON, sends the request, and either
 * parses the reply or passes a failed status to ThrowODataErrorFromResponseAsync. With delegated
 * sign-in enabled, a non-empty user id is also sent as an X-AnchorMailbox header.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net.Http;
using System.Threading.Tasks;
using Independentsoft.Graph.Mails;
using Independentsoft.Graph.Users;

namespace Independentsoft.Graph
{
    public partial class GraphClient
    {
        public async Task<Message> CreateForwardMessage(string messageId, IList<EmailAddress> toRecipients)
        {
            return await CreateForwardMessage(messageId, toRecipients, (string)null, (Message)null, new UserId()).ConfigureAwait(false);
        }

        public async Task<Message> CreateForwardMessage(string messageId, IList<EmailAddress> toRecipients, string comment)
        {
            return await CreateForwardMessage(messageId, toRecipients, comment, (Message)null, new UserId()).ConfigureAwait(false);
        }

        public async Task<Message> CreateForwardMessage(string messageId, IList<EmailAddress> toRecipients, Message message)
        {
            // This goes through the four-argument overload, which then supplies the new UserId().
            return await CreateForwardMessage(messageId, toRecipients, (string)null, message).ConfigureAwait(false);
        }

        public async Task<Message> CreateForwardMessage(string messageId, IList<EmailAddress> toRecipients, string comment, Message message)
        {
            return await CreateForwardMessage(messageId, toRecipients, comment, message, new UserId()).ConfigureAwait(false);
        }

        public async Task<Message> CreateForwardMessage(string messageId, IList<EmailAddress> toRecipients, UserId userId)
        {
            return await CreateForwardMessage(messageId, toRecipients, (string)null, (Message)null, userId).ConfigureAwait(false);
        }

        public async Task<Message> CreateForwardMessage(string messageId, IList<EmailAddress> toRecipients, string comment, Message message, UserId userId)
        {
            // The message id is joined in as given, without escaping. For an id "abc", the URL
            // becomes the inbox messages URL followed by "/abc/createForward".
            string requestUri = GetMessagesUrl(userId, MailFolder.Inbox) + "/" + messageId + "/createForward";
            // Recipients, comment and the optional message are all serialized into the one request
            // body.
            string json = CreateForwardMessageJson(toRecipients, comment, message);
            Message newMessage = null;

            using var request = new HttpRequestMessage(HttpMethod.Post, requestUri);

            // All four conditions must hold, so a null user id, a null id or an empty id string
            // sends no header even under delegated sign-in.
            if (delegatedSignInEnabled && userId != null && userId.Id != null && userId.Id.Length > 0)
            {
                request.Headers.Add("X-AnchorMailbox", userId.Id);
            }

            request.Content = new StringContent(json, RequestEncoding, "application/json");

            using var response = await HttpClient.SendAsync(request).ConfigureAwait(false);

            if (response.IsSuccessStatusCode)
            {
                using (var stream = await response.Content.ReadAsStreamAsync().ConfigureAwait(false))
                {
                    var jsonObject = new Json.Parser.JsonParser(new StreamReader(stream)).Parse();
                    if (jsonObject != null)
                    {
                        // The "as" cast yields null rather than throwing when the parsed value is
                        // not a JsonObject, and that null is passed to the Message constructor.
                        newMessage = new Message(jsonObject as Json.Parser.JsonObject);
                    }
                }
            }
            else
            {
                // If this returns instead of throwing, newMessage stays null and the method
                // returns null.
                await ThrowODataErrorFromResponseAsync(response, requestUri, json).ConfigureAwait(false);
            }

            return newMessage;
        }
    }
}
