/*
 * Fetches replies to a Teams channel message, or a single channel message, over REST paths and
 * turns the JSON responses into ChatMessage objects. Each string overload wraps the message id in
 * UserId, and all GetChatMessageReplies overloads reach the private GetChatMessageList, with a
 * null query when none is given. GetChatMessageList builds the /replies path, appends any
 * non-empty query string, sends the request through SendAsync and collects each object in the
 * response's "value" array. GetChatMessageReply reads a single message by id in the same way. On a
 * non-success status both methods await OnRequestError and then return what they hold: an empty
 * list or null.
 */
using Independentsoft.Graph.Users;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Threading.Tasks;

namespace Independentsoft.Graph
{
    public partial class GraphClient
    {
        public virtual async Task<IList<Teams.ChatMessage>> GetChatMessageReplies(string teamId, string channelId, string messageId)
        {
            // The string id is wrapped in UserId so that every overload ends up on the same
            // UserId-based path.
            return await GetChatMessageReplies(teamId, channelId, new UserId(messageId)).ConfigureAwait(false);
        }

        public virtual async Task<IList<Teams.ChatMessage>> GetChatMessageReplies(string teamId, string channelId, string messageId, QueryOptions.Query query)
        {
            return await GetChatMessageReplies(teamId, channelId, new UserId(messageId), query).ConfigureAwait(false);
        }

        public virtual async Task<IList<Teams.ChatMessage>> GetChatMessageReplies(string teamId, string channelId, UserId messageId)
        {
            // A null query means GetChatMessageList appends no query string at all.
            return await GetChatMessageReplies(teamId, channelId, messageId, (QueryOptions.Query)null).ConfigureAwait(false);
        }

        public virtual async Task<IList<Teams.ChatMessage>> GetChatMessageReplies(string teamId, string channelId, UserId messageId, QueryOptions.Query query)
        {
            return await GetChatMessageList(teamId, channelId, messageId, query).ConfigureAwait(false);
        }

        /// <summary>
        /// Only teamId and channelId are null-checked; the id is read from messageId.Id.
        /// </summary>
        public virtual async Task<Teams.ChatMessage> GetChatMessageReply(string teamId, string channelId, UserId messageId)
        {
            if (teamId == null)
            {
                throw new ArgumentNullException(nameof(teamId));
            }

            if (channelId == null)
            {
                throw new ArgumentNullException(nameof(channelId));
            }

            // For example, teamId "t1", channelId "c1" and id "m1" give the service root followed
            // by "/teams/t1/channels/c1/messages/m1".
            string path = _serviceRootUrl + "/teams/" + teamId + "/channels/" + channelId + "/messages/" + messageId.Id;

            Teams.ChatMessage chatMessage = null;

            using (HttpRequestMessage httpRequestMessage = new HttpRequestMessage(HttpMethod.Get, path))
            {
                using (HttpResponseMessage httpResponseMessage = await SendAsync(httpRequestMessage).ConfigureAwait(false))
                {
                    if (httpResponseMessage.IsSuccessStatusCode)
                    {
                        using (Stream stream = await httpResponseMessage.Content.ReadAsStreamAsync().ConfigureAwait(false))
                        {
                            Json.Parser.JsonParser jsonParser = new Json.Parser.JsonParser(new StreamReader(stream));
                            // The cast expects the body's top level to be a JSON object; a null
                            // parse result leaves chatMessage as null.
                            Json.Parser.JsonObject obj = (Json.Parser.JsonObject)jsonParser.Parse();

                            if (obj != null)
                            {
                                chatMessage = new Teams.ChatMessage(obj);
                            }
                        }
                    }
                    else
                    {
                        // On this path chatMessage is never assigned, so if OnRequestError
                        // returns, the method yields null.
                        await OnRequestError(httpResponseMessage, path, null).ConfigureAwait(false);
                    }
                }
            }

            return chatMessage;
        }

        private async Task<IList<Teams.ChatMessage>> GetChatMessageList(string teamId, string channelId, UserId messageId, QueryOptions.Query query)
        {
            // This is the same message path as GetChatMessageReply with "/replies" added, so "t1",
            // "c1" and "m1" give ".../messages/m1/replies".
            string path = _serviceRootUrl + "/teams/" + teamId + "/channels/" + channelId + "/messages/" + messageId.Id + "/replies";

            if (query != null)
            {
                // An empty query adds nothing, so the path never ends in a bare "?".
                path = path + (query.IsEmpty() ? "" : "?" + query.GetQueryString());
            }

            // The list is created before the request, so a failed call or a body without "value"
            // returns an empty list rather than null.
            IList<Teams.ChatMessage> chatMessages = new List<Teams.ChatMessage>();

            using (HttpRequestMessage httpRequestMessage = new HttpRequestMessage(HttpMethod.Get, path))
            {
                using (HttpResponseMessage httpResponseMessage = await SendAsync(httpRequestMessage).ConfigureAwait(false))
                {
                    if (httpResponseMessage.IsSuccessStatusCode)
                    {
                        using (Stream stream = await httpResponseMessage.Content.ReadAsStreamAsync().ConfigureAwait(false))
                        {
                            Json.Parser.JsonParser jsonParser = new Json.Parser.JsonParser(new StreamReader(stream));
                            Json.Parser.JsonObject obj = (Json.Parser.JsonObject)jsonParser.Parse();

                            if (obj != null)
                            {
                                if (obj.Any("value") && obj["value"].IsArray)
                                {
                                    // The check is all-or-nothing: if any element is not an
                                    // object, the whole array is skipped and the list stays empty,
                                    // and this is what keeps the Cast below from failing.
                                    if (obj["value"].AsArray().All((s) => s.IsObject))
                                    {
                                        IList<Json.Parser.JsonObject> jsonObjects = obj["value"].AsArray().Cast<Json.Parser.JsonObject>().ToList();

                                        foreach (Json.Parser.JsonObject jsonObject in jsonObjects)
                                        {
                                            // Each reply object is converted in array order, so
                                            // the list keeps the order the response gives.
                                            chatMessages.Add(new Teams.ChatMessage(jsonObject));
                                        }
                                    }
                                }
                            }
                        }
                    }
                    else
                    {
                        await OnRequestError(httpResponseMessage, path, null).ConfigureAwait(false);
                    }
                }
            }

            return chatMessages;
        }
    }
}
