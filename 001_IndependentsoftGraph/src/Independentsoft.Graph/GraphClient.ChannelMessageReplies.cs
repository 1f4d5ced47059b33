/*
 * Reads Teams channel data from the Graph REST service: the members of a channel, one channel
 * message, and the replies to a message. Each method rejects null identifiers, builds a URI from
 * _serviceRootUrl and path segments, and appends any Query text. It then sends a GET through
 * SendAsync, parses the body with JsonParser and wraps the JSON objects in model types. When the
 * status is not a success, the response goes to OnRequestError and is not parsed. The public
 * virtual methods for messages and replies pass the work to private Internal methods.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net.Http;
using System.Threading.Tasks;
using Independentsoft.Graph.Groups;
using Independentsoft.Graph.QueryOptions;
using Independentsoft.Graph.Sites;
using Independentsoft.Graph.Teams;
using Independentsoft.Graph.Users;
using Independentsoft.Json.Parser;
using Task = System.Threading.Tasks.Task;

namespace Independentsoft.Graph
{
    public partial class GraphClient
    {
        virtual public async Task<IList<ConversationMember>> GetConversationMembers(string teamId, string channelId, Query query = null)
        {
            // Only null is rejected; an empty teamId passes and yields a path like
            // "/teams//channels/...".
            if (teamId == null)
            {
                throw new ArgumentNullException("teamId");
            }

            if (channelId == null)
            {
                throw new ArgumentNullException("channelId");
            }

            // Identifiers are concatenated without escaping, and the trailing "" adds nothing to
            // the string.
            string requestUri = _serviceRootUrl + "/teams/" + teamId + "/channels/" + channelId + "/members" + "";

            if (query != null)
            {
                // No separator is inserted here, so the text from Query.ToString is appended
                // exactly as returned.
                requestUri += query.ToString();
            }

            // Created before the request, so the list is returned empty when nothing is added, for
            // example on an empty "value" array or a failed response that OnRequestError does not
            // throw for.
            IList<ConversationMember> conversationMembers = new List<ConversationMember>();

            using (HttpRequestMessage httpRequestMessage = new HttpRequestMessage(HttpMethod.Get, requestUri))
            {
                // ConfigureAwait(false) keeps continuations off the caller's synchronization
                // context; the using blocks dispose the response and request when the method
                // exits.
                using (HttpResponseMessage httpResponseMessage = await SendAsync(httpRequestMessage).ConfigureAwait(continueOnCapturedContext: false))
                {
                    if (httpResponseMessage.IsSuccessStatusCode)
                    {
                        using (Stream stream = await httpResponseMessage.Content.ReadAsStreamAsync().ConfigureAwait(continueOnCapturedContext: false))
                        {
                            // The cast assumes the top-level JSON is an object; any other shape
                            // makes the cast throw InvalidCastException.
                            JsonObject jsonObject = (JsonObject)new JsonParser(new StreamReader(stream)).Parse();

                            if (jsonObject != null)
                            {
                                // Only the "value" array of this single response is read; no
                                // further pages are requested.
                                foreach (JsonObject item in jsonObject.GetArrayValues("value"))
                                {
                                    string type = item.GetStringValue("@odata.type");

                                    // Exact, case-sensitive string comparison, so
                                    // "#microsoft.graph.aadUserConversationMember" matches only
                                    // the next branch.
                                    if (type == "#microsoft.graph.conversationMember")
                                    {
                                        ConversationMember conversationMember = new ConversationMember(item);
                                        conversationMembers.Add(conversationMember);
                                    }
                                    else if (type == "#microsoft.graph.aadUserConversationMember")
                                    {
                                        AadUserConversationMember aadConversationMember = new AadUserConversationMember(item);
                                        conversationMembers.Add(aadConversationMember);
                                    }
                                }
                            }
                        }
                    }
                    else
                    {
                        // The null third argument is passed for every failed request in this file.
                        await OnRequestError(httpResponseMessage, requestUri, null).ConfigureAwait(continueOnCapturedContext: false);
                    }
                }
            }

            return conversationMembers;
        }

        /// <summary>
        /// Delegates to the private implementation, which performs the argument checks and the
        /// request.
        /// </summary>
        virtual public async Task<ChatMessage> GetChannelMessage(string teamId, string channelId, string messageId)
        {
            return await GetChannelMessageInternal(teamId, channelId, messageId).ConfigureAwait(continueOnCapturedContext: false);
        }

        private async Task<ChatMessage> GetChannelMessageInternal(string teamId, string channelId, string messageId)
        {
            if (teamId == null)
            {
                throw new ArgumentNullException("teamId");
            }

            if (channelId == null)
            {
                throw new ArgumentNullException("channelId");
            }

            if (messageId == null)
            {
                throw new ArgumentNullException("messageId");
            }

            // Unlike the list methods, this URI never takes a query string.
            string requestUri = _serviceRootUrl + "/teams/" + teamId + "/channels/" + channelId + "/messages/" + messageId;

            // Stays null when the request fails or the parser returns null.
            ChatMessage message = null;

            using (HttpRequestMessage httpRequestMessage = new HttpRequestMessage(HttpMethod.Get, requestUri))
            {
                using (HttpResponseMessage httpResponseMessage = await SendAsync(httpRequestMessage).ConfigureAwait(continueOnCapturedContext: false))
                {
                    if (httpResponseMessage.IsSuccessStatusCode)
                    {
                        using (Stream stream = await httpResponseMessage.Content.ReadAsStreamAsync().ConfigureAwait(continueOnCapturedContext: false))
                        {
                            JsonObject jsonObject = (JsonObject)new JsonParser(new StreamReader(stream)).Parse();

                            if (jsonObject != null)
                            {
                                // The whole response body is the message, whereas the list methods
                                // read items from "value".
                                message = new ChatMessage(jsonObject);
                            }
                        }
                    }
                    else
                    {
                        await OnRequestError(httpResponseMessage, requestUri, null).ConfigureAwait(continueOnCapturedContext: false);
                    }
                }
            }

            return message;
        }

        virtual public async Task<IList<ChatMessage>> GetChannelMessageReplies(string teamId, string channelId, string messageId)
        {
            // Same as the four-argument overload with no query.
            return await GetChannelMessageReplies(teamId, channelId, messageId, null).ConfigureAwait(continueOnCapturedContext: false);
        }

        virtual public async Task<IList<ChatMessage>> GetChannelMessageReplies(string teamId, string channelId, string messageId, Query query)
        {
            return await GetChannelMessageRepliesInternal(teamId, channelId, messageId, query).ConfigureAwait(continueOnCapturedContext: false);
        }

        private async Task<IList<ChatMessage>> GetChannelMessageRepliesInternal(string teamId, string channelId, string messageId, Query query)
        {
            if (teamId == null)
            {
                throw new ArgumentNullException("teamId");
            }

            if (channelId == null)
            {
                throw new ArgumentNullException("channelId");
            }

            if (messageId == null)
            {
                throw new ArgumentNullException("messageId");
            }

            // Same path as a single message, extended with "/replies" to address that message's
            // replies.
            string requestUri = _serviceRootUrl + "/teams/" + teamId + "/channels/" + channelId + "/messages/" + messageId + "/replies";

            if (query != null)
            {
                requestUri += query.ToString();
            }

            IList<ChatMessage> replies = new List<ChatMessage>();

            using (HttpRequestMessage httpRequestMessage = new HttpRequestMessage(HttpMethod.Get, requestUri))
            {
                using (HttpResponseMessage httpResponseMessage = await SendAsync(httpRequestMessage).ConfigureAwait(continueOnCapturedContext: false))
                {
                    if (httpResponseMessage.IsSuccessStatusCode)
                    {
                        using (Stream stream = await httpResponseMessage.Content.ReadAsStreamAsync().ConfigureAwait(continueOnCapturedContext: false))
                        {
                            JsonObject jsonObject = (JsonObject)new JsonParser(new StreamReader(stream)).Parse();

                            if (jsonObject != null)
                            {
                                foreach (JsonObject item in jsonObject.GetArrayValues("value"))
                                {
                                    // Every item is wrapped as a ChatMessage; unlike the member
                                    // list, there is no @odata.type filter.
                                    replies.Add(new ChatMessage(item));
                                }
                            }
                        }
                    }
                    else
                    {
                        await OnRequestError(httpResponseMessage, requestUri, null).ConfigureAwait(continueOnCapturedContext: false);
                    }
                }
            }

            // Returns the replies in the order they appear in the "value" array.
            return replies;
        }
    }
}
