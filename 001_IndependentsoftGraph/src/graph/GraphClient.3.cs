using System;
using System.Net.Http;
using System.IO.Compression;
using System.Threading.Tasks;
using System.Collections.Generic;
using System.Net.Http.Headers;
using Independentsoft.Graph.QueryOptions;
using Independentsoft.Graph.Plans;
using Independentsoft.Graph.Users;
using Independentsoft.Graph.Calendars;
using Independentsoft.Graph.Teams;
using Independentsoft.Graph.Security;
using Independentsoft.Graph;

namespace Independentsoft.Graph
{
	public partial class GraphClient
	{
		#region ChannelMessages

        public async Task<IList<ChatMessage>> GetChannelMessages(string teamId, string channelId)
        {
            return await GetChannelMessages(teamId, channelId, null).ConfigureAwait(false);
        }

        public async Task<IList<ChatMessage>> GetChannelMessages(string teamId, string channelId, Query query)
        {
            if (teamId == null)
            {
                throw new ArgumentNullException("teamId");
            }

            if (channelId == null)
            {
                throw new ArgumentNullException("channelId");
            }

            List<ChatMessage> chatMessages = new List<ChatMessage>();

            string parameter = null;

            if (query != null)
            {
                parameter = query.ToString();
            }

            IList<ChatMessage> items = await GetResponseAsync<ChatMessage>(HttpMethod.Get, chatMessages, "teams/" + teamId + "/channels/" + channelId + "/messages", parameter).ConfigureAwait(false);

            return items;
        }

        public async Task<ChatMessage> GetChannelMessage(string teamId, string channelId, string messageId)
        {
            return await GetChannelMessageInternal(teamId, channelId, messageId).ConfigureAwait(false);
        }

        public async Task<IList<ChatMessage>> GetChannelMessageReplies(string teamId, string channelId, string messageId)
        {
            return await GetChannelMessageReplies(teamId, channelId, messageId, null).ConfigureAwait(false);
        }

        public async Task<IList<ChatMessage>> GetChannelMessageReplies(string teamId, string channelId, string messageId, Query query)
        {
            return await GetChannelMessageRepliesInternal(teamId, channelId, messageId, query).ConfigureAwait(false);
        }

        public async Task<ChatMessage> GetChannelMessageReply(string teamId, string channelId, string messageId, string replyId)
        {
            return await GetChannelMessageReplyInternal(teamId, channelId, messageId, replyId).ConfigureAwait(false);
        }
        #endregion

        #region ChatMessages

        public async Task<IList<ChatMessage>> GetAllMessagesFromAllChats(string userId)
        {
            return await GetAllMessagesFromAllChats(userId, null).ConfigureAwait(false);
        }

        public async Task<IList<ChatMessage>> GetAllMessagesFromAllChats(string userId, Query query)
        {
            return await GetAllMessagesFromAllChats(new UserId(userId), query).ConfigureAwait(false);
        }

        public async Task<IList<ChatMessage>> GetAllMessagesFromAllChats(UserId userId)
        {
            return await GetAllMessagesFromAllChats(userId, null).ConfigureAwait(false);
        }

        public async Task<IList<ChatMessage>> GetAllMessagesFromAllChats(UserId userId, Query query)
        {
            return await GetAllMessagesFromAllChatsInternal(userId, query).ConfigureAwait(false);
        }

        public async Task<IList<ChatMessage>> GetChatMessages(string chatId)
        {
            return await GetChatMessagesInternal(chatId, null, null).ConfigureAwait(false);
        }

        public async Task<IList<ChatMessage>> GetChatMessages(string chatId, Query query)
        {
            return await GetChatMessagesInternal(chatId, null, query).ConfigureAwait(false);
        }

        public async Task<IList<ChatMessage>> GetChatMessages(string chatId, string userId)
        {
            return await GetChatMessages(chatId, userId, null).ConfigureAwait(false);
        }

        public async Task<IList<ChatMessage>> GetChatMessages(string chatId, string userId, Query query)
        {
            return await GetChatMessages(chatId, new UserId(userId), query).ConfigureAwait(false);
        }

        public async Task<IList<ChatMessage>> GetChatMessages(string chatId, UserId userId)
        {
            return await GetChatMessages(chatId, userId, null).ConfigureAwait(false);
        }

        public async Task<IList<ChatMessage>> GetChatMessages(string chatId, UserId userId, Query query)
        {
            return await GetChatMessagesInternal(chatId, userId, query).ConfigureAwait(false);
        }

        public async Task<ChatMessage> GetChatMessage(string chatId, string messageId)
        {
            return await GetChatMessageInternal(chatId, messageId, null).ConfigureAwait(false);
        }

        public async Task<ChatMessage> GetChatMessage(string chatId, string messageId, string userId)
        {
            return await GetChatMessage(chatId, messageId, new UserId(userId)).ConfigureAwait(false);
        }

        public async Task<ChatMessage> GetChatMessage(string chatId, string messageId, UserId userId)
        {
            return await GetChatMessageInternal(chatId, messageId, userId).ConfigureAwait(false);
        }

        #endregion
    }
}
