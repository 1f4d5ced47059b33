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
using Independentsoft.Graph.Organizations;
using Independentsoft.Graph.Applications;
using Independentsoft.Graph.Security;
using Independentsoft.Graph.Attributes;
using Independentsoft.Graph.Attachments;
using Independentsoft.Graph.Planning;
using Independentsoft.Graph.ScheduleServices;
using Independentsoft.Graph.Sites;
using Independentsoft.Graph.Users;
using Independentsoft.Graph.Files;
using Independentsoft.Http;
using Independentsoft.Graph.QueryOptions;
using Independentsoft.Graph.SchemaExtensions;
using Independentsoft.Json.Formatter;

namespace Independentsoft.Graph
{
	public partial class GraphClient
	{
        /*
		 * Chat operations
		 */

        /// <exception cref="ArgumentNullException"></exception>
        /// <exception cref="GraphException"></exception>
        public async Task<IList<ChatMessage>> GetChatMessages(string chatId, string userId)
        {
            return await GetChatMessages(chatId, new UserId(userId), null).ConfigureAwait(false);
        }

        /// <exception cref="ArgumentNullException"></exception>
        /// <exception cref="GraphException"></exception>
        public async Task<IList<ChatMessage>> GetChatMessages(string chatId, string userId, Query query)
        {
            return await GetChatMessages(chatId, new UserId(userId), query).ConfigureAwait(false);
        }

        /// <exception cref="ArgumentNullException"></exception>
        /// <exception cref="GraphException"></exception>
        public async Task<IList<ChatMessage>> GetChatMessages(string chatId, UserId userId)
        {
            return await GetChatMessages(chatId, userId, null).ConfigureAwait(false);
        }

        /// <exception cref="ArgumentNullException"></exception>
        /// <exception cref="GraphException"></exception>
        public async Task<IList<ChatMessage>> GetChatMessages(string chatId, UserId userId, Query query)
        {
            return await GetChatMessagesInternal(chatId, userId, query).ConfigureAwait(false);
        }

        private async Task<IList<ChatMessage>> GetChatMessagesInternal(string chatId, UserId userId, Query query)
        {
            if (chatId == null)
            {
                throw new ArgumentNullException("chatId");
            }

            string requestUri = GetChatMessagesRequestUri(chatId, userId);

            if (query != null)
            {
                requestUri += query.ToString();
            }

            IList<ChatMessage> messageList = new List<ChatMessage>();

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
                        ChatMessage message = new ChatMessage((JsonObject)jsonValue);
                        messageList.Add(message);
                    }
                }
            }
            else
            {
                await ThrowExceptionAsync(httpResponseMessage, requestUri, null).ConfigureAwait(false);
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
            return await GetChats(userId, null).ConfigureAwait(false);
        }

        /// <exception cref="ArgumentNullException"></exception>
        /// <exception cref="GraphException"></exception>
        public async Task<IList<Chat>> GetChats(UserId userId, Query query)
        {
            return await GetChatsInternal(userId, query).ConfigureAwait(false);
        }
	}
}
