/*
 * Chat message retrieval through overloads that all end in GetChatMessagesInternal, which receives
 * the chat id, an optional user id and an optional query. Overloads without a user or a query pass
 * null in its place. A string user id is first wrapped in a UserId, so string and UserId forms end
 * in the same call.
 */
using System;
using System.Net.Http;
using System.IO.Compression;
using System.Threading.Tasks;
using System.Collections.Generic;
using System.Net.Http.Headers;
using Independentsoft.Graph.QueryOptions;
using Independentsoft.Graph.Users;
using Independentsoft.Graph.Calendars;
using Independentsoft.Graph.Teams;
using Independentsoft.Graph;

namespace Independentsoft.Graph
{
	public partial class GraphClient
	{
		#region ChannelMessages
        #endregion

        #region ChatMessages

        public async Task<IList<ChatMessage>> GetChatMessages(string chatId)
        {
            // Neither a user nor a query is given, so both arguments go through as null.
            return await GetChatMessagesInternal(chatId, null, null).ConfigureAwait(false);
        }

        public async Task<IList<ChatMessage>> GetChatMessages(string chatId, Query query)
        {
            return await GetChatMessagesInternal(chatId, null, query).ConfigureAwait(false);
        }

        public async Task<IList<ChatMessage>> GetChatMessages(string chatId, string userId)
        {
            // Supplies a null query and forwards to the string-and-query overload below, which
            // does the wrapping.
            return await GetChatMessages(chatId, userId, null).ConfigureAwait(false);
        }

        public async Task<IList<ChatMessage>> GetChatMessages(string chatId, string userId, Query query)
        {
            // Builds a UserId from the string so the UserId overloads handle both forms alike.
            return await GetChatMessages(chatId, new UserId(userId), query).ConfigureAwait(false);
        }

        public async Task<IList<ChatMessage>> GetChatMessages(string chatId, UserId userId)
        {
            return await GetChatMessages(chatId, userId, null).ConfigureAwait(false);
        }

        public async Task<IList<ChatMessage>> GetChatMessages(string chatId, UserId userId, Query query)
        {
            // Every overload that takes a user ends here, the only place a non-null user reaches
            // the internal call.
            return await GetChatMessagesInternal(chatId, userId, query).ConfigureAwait(false);
        }

        #endregion
    }
}
