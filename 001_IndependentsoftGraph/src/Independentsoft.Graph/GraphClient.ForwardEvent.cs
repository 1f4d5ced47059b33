/*
 * Part of the Graph client that sends POST requests to Microsoft Graph. It asks for a drive upload
 * session for a file path, and it forwards calendar events and messages to a list of recipients.
 * The ForwardEvent overloads fill in a null comment and a default UserId, then all lead to
 * SendEventForwardAsync. That method checks its input, builds the JSON body by joining strings,
 * and posts it. Any response that is not a success goes to OnRequestError with the URL and the
 * body that was sent.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net.Http;
using System.Runtime;
using System.Threading.Tasks;
using Independentsoft.Graph.Files;
using Independentsoft.Graph.Users;
using Independentsoft.Json.Parser;

namespace Independentsoft.Graph
{
    /// <summary>
    /// Represents a Microsoft Graph client.
    /// </summary>
    public partial class GraphClient
    {
        /// <summary>
        /// Returns the parsed session as a DriveItem; the result stays null unless a successful
        /// response parses to a non-null JSON object.
        /// </summary>
        public async Task<DriveItem> GetCreateUploadSessionAsync(string filename, ResourceId resource)
        {
            if (filename == null)
            {
                throw new ArgumentNullException("filename");
            }

            // A null resource falls back to the path of a default UserId. The filename goes into
            // the path-addressing form unchanged, so "a/b.txt" gives
            // ".../drive/root:/a/b.txt:/createUploadSession".
            string url = _serviceRootUrl + (resource ?? new UserId()).Path + "/drive/root:/" + filename + ":/createUploadSession";

            DriveItem result = null;

            using (HttpRequestMessage httpRequestMessage = new HttpRequestMessage(HttpMethod.Post, url))
            {
                using (HttpResponseMessage httpResponseMessage = await SendAsync(httpRequestMessage).ConfigureAwait(false))
                {
                    if (httpResponseMessage.IsSuccessStatusCode)
                    {
                        using (Stream stream = await httpResponseMessage.Content.ReadAsStreamAsync().ConfigureAwait(false))
                        {
                            // The cast throws InvalidCastException if the response parses to
                            // something other than a JSON object.
                            JsonObject jsonObject = (JsonObject)new JsonParser(new System.IO.StreamReader(stream)).Parse();

                            if (jsonObject != null)
                            {
                                result = new DriveItem(jsonObject);
                            }
                        }
                    }
                    else
                    {
                        // The body argument is null because this POST carries no content.
                        await OnRequestError(httpResponseMessage, url, null).ConfigureAwait(false);
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// Forwards for the default user with no comment.
        /// </summary>
        public async Task ForwardEvent(string eventId, IList<EmailAddress> toRecipients)
        {
            await ForwardEvent(eventId, toRecipients, new UserId()).ConfigureAwait(false);
        }

        public async Task ForwardEvent(string eventId, IList<EmailAddress> toRecipients, UserId user)
        {
            // Passing a null comment means the request body gets no comment property.
            await ForwardEvent(eventId, toRecipients, (string)null, user).ConfigureAwait(false);
        }

        public async Task ForwardEvent(string eventId, IList<EmailAddress> toRecipients, string comment)
        {
            await ForwardEvent(eventId, toRecipients, comment, new UserId()).ConfigureAwait(false);
        }

        public async Task ForwardEvent(string eventId, IList<EmailAddress> toRecipients, string comment, string userId)
        {
            await ForwardEvent(eventId, toRecipients, comment, new UserId(userId)).ConfigureAwait(false);
        }

        public async Task ForwardEvent(string eventId, IList<EmailAddress> toRecipients, string comment, UserId user)
        {
            await SendEventForwardAsync(eventId, toRecipients, comment, user).ConfigureAwait(false);
        }

        private async Task SendEventForwardAsync(string eventId, IList<EmailAddress> toRecipients, string comment, UserId user)
        {
            if(eventId == null)
            {
                throw new ArgumentNullException("eventId");
            }

            // An empty list throws the same ArgumentNullException as null, so at least one
            // recipient always reaches the body.
            if(toRecipients == null || toRecipients.Count == 0)
            {
                throw new ArgumentNullException("toRecipients");
            }

            string url = _serviceRootUrl + user.Path + "/events/" + eventId + "/forward";

            // The body is built as text: "{", then each property fragment, then "}". With a null
            // comment it holds only the toRecipients array of emailAddress objects.
            string requestBody = "{";

            if (toRecipients.Count > 0)
            {
                requestBody += JsonWriter.CreatableObjectProperty("toRecipients", "emailAddress", toRecipients);
            }

            if (comment != null)
            {
                requestBody += JsonWriter.StringProperty("comment", comment);
            }

            // Removes any trailing commas left after the last property, so the closing brace
            // follows a value directly.
            requestBody = requestBody.TrimEnd(',');

            requestBody += "}";

            using (HttpRequestMessage httpRequestMessage = new HttpRequestMessage(HttpMethod.Post, url))
            {
                // The body is encoded with the client's RequestEncoding and sent as
                // application/json.
                httpRequestMessage.Content = new StringContent(requestBody, this.RequestEncoding, "application/json");

                using (HttpResponseMessage httpResponseMessage = await SendAsync(httpRequestMessage).ConfigureAwait(false))
                {
                    if (!httpResponseMessage.IsSuccessStatusCode)
                    {
                        await OnRequestError(httpResponseMessage, url, requestBody).ConfigureAwait(false);
                    }
                }
            }
        }

        /// <summary>
        /// Forwards the message for the default user with no comment and no message object.
        /// </summary>
        public async Task ForwardMessage(string messageId, IList<EmailAddress> toRecipients)
        {
            await ForwardMessage(messageId, toRecipients, (string)null, (Mails.Message)null, new UserId()).ConfigureAwait(false);
        }

        public async Task ForwardMessage(string messageId, IList<EmailAddress> toRecipients, string comment)
        {
            await ForwardMessage(messageId, toRecipients, comment, (Mails.Message)null, new UserId()).ConfigureAwait(false);
        }
    }
}
