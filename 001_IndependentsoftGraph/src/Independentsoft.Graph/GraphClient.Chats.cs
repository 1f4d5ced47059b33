/*
 * Fetches chats and chat messages by building a GET URL from the service root, an optional user
 * path and an optional query, then turning each element of the JSON "value" array into a model
 * object. Every public GetChats overload funnels into GetChatsInternal, which falls back to the
 * "/me" path when no user is given. GetChatMessagesInternal, in contrast, inserts no path segment
 * for a null user. Both methods return an empty list when the body's top level is not a JSON
 * object, and pass non-success responses to OnRequestError.
 */
using System;
using System.Net.Http;
using System.Collections.Generic;
using System.Runtime.Serialization.Json;
using System.IO;
using System.Threading.Tasks;
using System.Collections;
using System.Net.Http.Headers;
using Independentsoft.Graph.Teams;
using Independentsoft.Json.Parser;
using Independentsoft.Graph.Sites;
using Independentsoft.Graph.Users;
using Independentsoft.Graph.Files;
using Independentsoft.Graph.QueryOptions;

namespace Independentsoft.Graph
{
	public partial class GraphClient
	{
        /*
		 * Chat operations
		 */

        private async Task<IList<ChatMessage>> GetChatMessagesInternal(string chatId, UserId userId, Query query)
        {
            // The chat id becomes a path segment, so null is rejected before any request is built.
            if (chatId == null)
            {
                throw new ArgumentNullException("chatId");
            }

            // With a null userId nothing is inserted, giving root + "/chats/" + chatId +
            // "/messages", unlike GetChatsInternal, which substitutes "/me".
            string requestUri = _serviceRootUrl + (userId != null ? userId.Path : "") + "/chats/" + chatId + "/messages";

            if (query != null)
            {
                // The query's string form is appended unchanged directly after the path.
                requestUri += query.ToString();
            }

            IList<ChatMessage> messageList = new List<ChatMessage>();

            using HttpRequestMessage request = new HttpRequestMessage(HttpMethod.Get, requestUri);

            using HttpResponseMessage httpResponseMessage = await SendAsync(request).ConfigureAwait(false);
            if (httpResponseMessage.IsSuccessStatusCode)
            {
                using Stream stream = await httpResponseMessage.Content.ReadAsStreamAsync().ConfigureAwait(false);
                // The `as` cast yields null when the parsed top level is not an object, which
                // leaves the list empty.
                JsonObject jsonObject = new JsonParser(new StreamReader(stream)).Parse() as JsonObject;

                if (jsonObject != null)
                {
                    foreach (JsonValue jsonValue in jsonObject.GetArrayValues("value"))
                    {
                        // Each array element is cast directly to JsonObject, so an element that is
                        // not an object throws InvalidCastException.
                        ChatMessage message = new ChatMessage((JsonObject)jsonValue);
                        messageList.Add(message);
                    }
                }
            }
            else
            {
                // If OnRequestError returns instead of throwing, the caller still receives the
                // empty list.
                await OnRequestError(httpResponseMessage, requestUri, null).ConfigureAwait(false);
            }

            return messageList;
        }

        /// <exception cref="ArgumentNullException"></exception>
        /// <exception cref="GraphException"></exception>
        public async Task<IList<Chat>> GetChats()
        {
            return await GetChatsInternal(null, null).ConfigureAwait(false);
        }

        /// <exception cref="ArgumentNullException"></exception>
        /// <exception cref="GraphException"></exception>
        public async Task<IList<Chat>> GetChats(Query query)
        {
            return await GetChatsInternal(null, query).ConfigureAwait(false);
        }

        /// <exception cref="ArgumentNullException"></exception>
        /// <exception cref="GraphException"></exception>
        public async Task<IList<Chat>> GetChats(UserId userId)
        {
            // Delegates with a null query, so only the user path differs from the parameterless
            // overload.
            return await GetChats(userId, null).ConfigureAwait(false);
        }

        /// <exception cref="ArgumentNullException"></exception>
        /// <exception cref="GraphException"></exception>
        public async Task<IList<Chat>> GetChats(UserId userId, Query query)
        {
            return await GetChatsInternal(userId, query).ConfigureAwait(false);
        }
	

        private async Task<IList<Chat>> GetChatsInternal(UserId userId, Query query)
        {
            // For example, with no user the URL is root + "/me/chats"; with a user it is root +
            // userId.Path + "/chats".
            string requestUri = _serviceRootUrl + (userId != null ? userId.Path : "/me") + "/chats";

            if (query != null)
            {
                requestUri += query.ToString();
            }

            IList<Chat> chatList = new List<Chat>();

            using HttpRequestMessage request = new HttpRequestMessage(HttpMethod.Get, requestUri);

            using HttpResponseMessage httpResponseMessage = await SendAsync(request).ConfigureAwait(false);
            if (httpResponseMessage.IsSuccessStatusCode)
            {
                using Stream stream = await httpResponseMessage.Content.ReadAsStreamAsync().ConfigureAwait(false);
                JsonObject jsonObject = new JsonParser(new StreamReader(stream)).Parse() as JsonObject;

                if (jsonObject != null)
                {
                    foreach (JsonValue jsonValue in jsonObject.GetArrayValues("value"))
                    {
                        chatList.Add(new Chat((JsonObject)jsonValue));
                    }
                }
            }
            else
            {
                // Mirrors the messages path: if this call returns, the empty list below is what
                // the caller gets.
                await OnRequestError(httpResponseMessage, requestUri, null).ConfigureAwait(false);
            }

            return chatList;
        }
	}
}
