/*
 * Creates a forward draft of an existing mail message and creates groups by sending POST requests
 * to Microsoft Graph. The two public ForwardMail overloads and CreateForwardMessage all pass their
 * arguments to one internal builder, and CreateGroup does the same with its own builder. Both
 * builders follow one pattern: they build a JSON body, send it through SendAsync, and parse a
 * successful response into the returned model. A failed response is passed to OnRequestError with
 * the URI and body, and the method then returns null.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net.Http;
using System.Threading.Tasks;
using Independentsoft.Graph.Sites;
using Independentsoft.Graph.Mails;
using Independentsoft.Graph.Users;
using Independentsoft.Graph.Groups;
using Independentsoft.Json.Parser;

namespace Independentsoft.Graph
{
    public partial class GraphClient
    {
        /// <summary>
        /// Forwards with only a comment text; no message properties are sent.
        /// </summary>
        public async Task<Message> ForwardMail(string messageId, string comment, IList<EmailAddress> toReceipients, UserId userId = null)
        {
            return await CreateForwardMessage(messageId, toReceipients, comment, null, userId).ConfigureAwait(false);
        }

        /// <summary>
        /// Forwards with the properties of the given message and no comment.
        /// </summary>
        public async Task<Message> ForwardMail(string messageId, Message message, IList<EmailAddress> toReceipients, UserId userId = null)
        {
            return await CreateForwardMessage(messageId, toReceipients, null, message, userId).ConfigureAwait(false);
        }

        public async Task<Message> CreateForwardMessage(string messageId, IList<EmailAddress> toReceipients, string comment, Message messageToUpdate = null, UserId userId = null)
        {
            return await CreateForwardMessageInternal(messageId, toReceipients, comment, messageToUpdate, userId).ConfigureAwait(false);
        }

        private async Task<Message> CreateForwardMessageInternal(string messageId, IList<EmailAddress> toReceipients, string comment, Message messageToUpdate, UserId userId)
        {
            if (messageId == null)
            {
                throw new ArgumentNullException(nameof(messageId));
            }

            // When userId is null, a new default UserId supplies the user segment of the path.
            string uri = _serviceRootUrl + (userId ?? new UserId()).Path + "/messages/" + messageId + "/" + "createForward";

            // The body is built by appending properties in turn, so the trailing comma is trimmed
            // before the closing brace.
            string content = "{";

            if (messageToUpdate != null)
            {
                content = content + JsonWriter.UpdatableProperty("message", messageToUpdate);
            }

            // A null or empty recipient list is left out of the body entirely rather than sent as
            // an empty array.
            if (toReceipients != null && toReceipients.Count > 0)
            {
                content += JsonWriter.CreatableObjectProperty("toRecipients", "emailAddress", toReceipients);
            }

            // Only null omits the comment; an empty string is still sent.
            if (comment != null)
            {
                content += JsonWriter.CreateStringProperty("comment", comment);
            }

            // If none of the three properties was added, the body ends up as just {}.
            content = content.TrimEnd(',');

            content += "}";

            Message result = null;

            using (HttpRequestMessage request = new HttpRequestMessage(HttpMethod.Post, uri))
            {
                request.Content = new StringContent(content, RequestEncoding, "application/json");

                using (HttpResponseMessage response = await SendAsync(request).ConfigureAwait(false))
                {
                    if (response.IsSuccessStatusCode)
                    {
                        using (Stream stream = await response.Content.ReadAsStreamAsync().ConfigureAwait(false))
                        {
                            // The cast throws InvalidCastException if the response root is not a
                            // JSON object.
                            JsonObject json = (JsonObject)new JsonParser(new StreamReader(stream)).Parse();

                            if (json != null)
                            {
                                result = new Message(json);
                            }
                        }
                    }
                    else
                    {
                        // If OnRequestError returns instead of throwing, the method returns null.
                        await OnRequestError(response, uri, content).ConfigureAwait(false);
                    }
                }
            }

            return result;
        }

        public async Task<Group> CreateGroup(Group group)
        {
            return await CreateGroupInternal(group).ConfigureAwait(false);
        }

        private async Task<Group> CreateGroupInternal(Group group)
        {
            if (group == null)
            {
                throw new ArgumentNullException(nameof(group));
            }

            // Rewrites the caller's Owners list in place, so each id becomes a directory object
            // URL. For example, id abc becomes the service root plus /directoryObjects/abc. Null
            // entries stay unchanged.
            for (int i = 0; i < group.Owners.Count; i++)
            {
                if (group.Owners[i] != null)
                {
                    group.Owners[i] = _serviceRootUrl + "/directoryObjects/" + group.Owners[i];
                }
            }

            // Members get the same in-place rewrite as Owners.
            for (int i = 0; i < group.Members.Count; i++)
            {
                if (group.Members[i] != null)
                {
                    group.Members[i] = _serviceRootUrl + "/directoryObjects/" + group.Members[i];
                }
            }

            string uri = _serviceRootUrl + "/groups";
            // The group is serialized only after the rewrites, so the body carries the URLs rather
            // than the bare ids.
            string content = group.ToCreateJson();

            Group result = null;

            using (HttpRequestMessage request = new HttpRequestMessage(HttpMethod.Post, uri))
            {
                request.Content = new StringContent(content, RequestEncoding, "application/json");

                using (HttpResponseMessage response = await SendAsync(request).ConfigureAwait(false))
                {
                    if (response.IsSuccessStatusCode)
                    {
                        using (Stream stream = await response.Content.ReadAsStreamAsync().ConfigureAwait(false))
                        {
                            JsonObject json = (JsonObject)new JsonParser(new StreamReader(stream)).Parse();

                            if (json != null)
                            {
                                // The returned Group is a new object built from the response,
                                // separate from the group that was passed in.
                                result = new Group(json);
                            }
                        }
                    }
                    else
                    {
                        await OnRequestError(response, uri, content).ConfigureAwait(false);
                    }
                }
            }

            return result;
        }
    }
}
