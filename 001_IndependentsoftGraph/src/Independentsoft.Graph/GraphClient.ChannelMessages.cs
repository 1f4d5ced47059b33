/*
 * Reads Microsoft Graph chat messages from a Teams channel: either every message across all result
 * pages, or one reply to a given message. The public methods only delegate to private workers,
 * which check arguments for null, build the request URI from `_serviceRootUrl`, send it through
 * `SendAsync` and parse the JSON body into `ChatMessage` objects. Failed responses go to
 * `OnRequestError` together with the URI that was requested.
 */
using Independentsoft.Graph.QueryOptions;
using System;
using System.Collections.Generic;
using System.IO;
using System.Net.Http;
using System.Threading.Tasks;
using Independentsoft.Graph.Teams;
using Independentsoft.Json.Parser;

namespace Independentsoft.Graph
{
    public partial class GraphClient
    {

        #region Channels
        public async Task<IList<ChatMessage>> GetChannelMessages(string teamId, string channelId)
        {
            // A null query appends nothing to the URI, so the worker starts from the plain
            // messages collection.
            return await GetChannelMessages(teamId, channelId, null).ConfigureAwait(false);
        }

        public async Task<IList<ChatMessage>> GetChannelMessages(string teamId, string channelId, Query query)
        {
            return await GetChannelMessagesInternal(teamId, channelId, query).ConfigureAwait(false);
        }

        public async Task<ChatMessage> GetChannelMessageReply(string teamId, string channelId, string id, string replyId)
        {
            return await GetChannelMessageReplyInternal(teamId, channelId, id, replyId).ConfigureAwait(false);
        }

        private async Task<ChatMessage> GetChannelMessageReplyInternal(string teamId, string channelId, string id, string replyId)
        {
            if (teamId == null)
            {
                throw new ArgumentNullException("teamId");
            }

            if (channelId == null)
            {
                throw new ArgumentNullException("channelId");
            }

            if (id == null)
            {
                throw new ArgumentNullException("id");
            }

            if (replyId == null)
            {
                throw new ArgumentNullException("replyId");
            }

            // The ids are joined exactly as given; for example, team "t1", channel "c1", message
            // "m1" and reply "r1" give root + "/teams/t1/channels/c1/messages/m1/replies/r1".
            string requestUri = _serviceRootUrl + "/teams/" + teamId + "/channels/" + channelId + "/messages/" + id + "/replies/" + replyId;

            // This stays null if the body parses to null or if `OnRequestError` returns without
            // throwing, so callers must handle a null result.
            ChatMessage message = null;

            using (HttpRequestMessage request = new HttpRequestMessage(HttpMethod.Get, requestUri))
            {
                using (HttpResponseMessage response = await SendAsync(request).ConfigureAwait(false))
                {
                    if (response.IsSuccessStatusCode)
                    {
                        using (Stream stream = await response.Content.ReadAsStreamAsync().ConfigureAwait(false))
                        {
                            JsonObject root = (JsonObject)new JsonParser(new StreamReader(stream)).Parse();

                            if (root != null)
                            {
                                message = new ChatMessage(root);
                            }
                        }
                    }
                    else
                    {
                        await OnRequestError(response, requestUri, null).ConfigureAwait(false);
                    }
                }
            }

            return message;
        }
        #endregion

    

        private async Task<IList<ChatMessage>> GetChannelMessagesInternal(string teamId, string channelId, Query query)
        {
            if (teamId == null)
            {
                throw new ArgumentNullException("teamId");
            }

            if (channelId == null)
            {
                throw new ArgumentNullException("channelId");
            }

            // The query string is added to the first page only, because each following page uses
            // the next link exactly as the service returns it.
            string requestUri = _serviceRootUrl + "/teams/" + teamId + "/channels/" + channelId + "/messages";

            if (query != null)
            {
                requestUri += query.ToString();
            }

            // Messages from every page go into this one list, so the caller gets a flat result no
            // matter how many pages there were.
            List<ChatMessage> messages = new List<ChatMessage>();

            while (!string.IsNullOrEmpty(requestUri))
            {
                string pageUri = requestUri;
                // Clearing the URI before each request means the loop only goes on when a
                // successful, non-null page sets a next link; a failed page or a missing link ends
                // it.
                requestUri = null;

                using (HttpRequestMessage request = new HttpRequestMessage(HttpMethod.Get, pageUri))
                {
                    using (HttpResponseMessage response = await SendAsync(request).ConfigureAwait(false))
                    {
                        if (response.IsSuccessStatusCode)
                        {
                            using (Stream stream = await response.Content.ReadAsStreamAsync().ConfigureAwait(false))
                            {
                                JsonObject root = (JsonObject)new JsonParser(new StreamReader(stream)).Parse();

                                if (root != null)
                                {
                                    // Each element of the "value" array is cast to `JsonObject`,
                                    // which assumes every item in the page is an object.
                                    foreach (JsonValue element in root.GetArrayValues("value"))
                                    {
                                        messages.Add(new ChatMessage((JsonObject)element));
                                    }

                                    // When this yields null or empty, the while condition stops
                                    // the paging.
                                    requestUri = root.GetStringValue("@odata.nextLink");
                                }
                            }
                        }
                        else
                        {
                            // `pageUri` is passed because `requestUri` was already cleared; if
                            // this call returns, the messages gathered so far are returned.
                            await OnRequestError(response, pageUri, null).ConfigureAwait(false);
                        }
                    }
                }
            }

            // The list is empty, not null, when no page produced any values.
            return messages;
        }
    }
}
