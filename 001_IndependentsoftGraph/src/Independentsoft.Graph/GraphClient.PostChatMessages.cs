/*
 * Public entry points for posting Teams messages: the string overloads wrap plain text in a new
 * ChatMessage whose Body is an ItemBody, and the ChatMessage overloads pass the caller's object
 * through unchanged. All four delegate to the matching private Core method in the other part of
 * GraphClient, which does the HTTP work.
 */
using System.Threading.Tasks;
using Independentsoft.Graph.Teams;

namespace Independentsoft.Graph
{
    public partial class GraphClient
    {
        public async Task<ChatMessage> ReplyChatMessageAsync(string teamId, string channelId, string messageId, string content)
        {
            // Only content is checked here; null ids or a null ChatMessage are rejected later by
            // the Core method, before any request is sent.
            if (content == null)
            {
                throw new System.ArgumentNullException("content");
            }

            ChatMessage chatMessage = new ChatMessage();
            chatMessage.Body = new ItemBody(content);

            return await ReplyChatMessageCoreAsync(teamId, channelId, messageId, chatMessage).ConfigureAwait(false);
        }

        public async Task<ChatMessage> ReplyChatMessageAsync(string teamId, string channelId, string messageId, ChatMessage replyChatMessage)
        {
            return await ReplyChatMessageCoreAsync(teamId, channelId, messageId, replyChatMessage).ConfigureAwait(false);
        }

        public async Task<ChatMessage> CreateChatMessageAsync(string chatId, string content)
        {
            if (content == null)
            {
                throw new System.ArgumentNullException("content");
            }

            ChatMessage chatMessage = new ChatMessage();
            chatMessage.Body = new ItemBody(content);

            return await CreateChatMessageCoreAsync(chatId, chatMessage).ConfigureAwait(false);
        }

        /// <summary>
        /// Targets a chat rather than a team channel; the two-argument Core overload is the one
        /// that builds the chats URL.
        /// </summary>
        public async Task<ChatMessage> CreateChatMessageAsync(string chatId, ChatMessage chatMessage)
        {
            return await CreateChatMessageCoreAsync(chatId, chatMessage).ConfigureAwait(false);
        }
    }
}
