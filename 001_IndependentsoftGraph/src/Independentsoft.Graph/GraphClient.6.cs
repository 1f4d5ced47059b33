using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Independentsoft.Graph
{
    public partial class GraphClient
    {
        public async Task<IList<Mails.Message>> GetMessages(StandardMailboxFolder standardMailboxFolder, string userId)
        {
            return await GetMessages(standardMailboxFolder.ToString().ToCamelCase(), new Users.UserId(userId), new QueryOptions.Query()).ConfigureAwait(false);
        }

        public async Task<IList<Mails.Message>> GetMessages(StandardMailboxFolder standardMailboxFolder, Users.UserId userId)
        {
            return await GetMessages(standardMailboxFolder.ToString().ToCamelCase(), userId, new QueryOptions.Query()).ConfigureAwait(false);
        }

        public async Task<IList<Mails.Message>> GetMessages(string folderId, string userId)
        {
            return await GetMessages(folderId, new Users.UserId(userId), new QueryOptions.Query()).ConfigureAwait(false);
        }

        public async Task<IList<Mails.Message>> GetMessages(string folderId, Users.UserId userId)
        {
            return await GetMessages(folderId, userId, new QueryOptions.Query()).ConfigureAwait(false);
        }

        public async Task<IList<Mails.Message>> GetMessages(Users.UserId userId, QueryOptions.Query query)
        {
            return await GetMessagesInternal(null, userId, query).ConfigureAwait(false);
        }

        public async Task<IList<Mails.Message>> GetMessages(StandardMailboxFolder standardMailboxFolder, string userId, QueryOptions.Query query)
        {
            return await GetMessages(standardMailboxFolder.ToString().ToCamelCase(), new Users.UserId(userId), query).ConfigureAwait(false);
        }

        public async Task<IList<Mails.Message>> GetMessages(string folderId, string userId, QueryOptions.Query query)
        {
            return await GetMessages(folderId, new Users.UserId(userId), query).ConfigureAwait(false);
        }

        public async Task<IList<Mails.Message>> GetMessages(StandardMailboxFolder standardMailboxFolder, Users.UserId userId, QueryOptions.Query query)
        {
            return await GetMessages(standardMailboxFolder.ToString().ToCamelCase(), userId, query).ConfigureAwait(false);
        }

        public async Task<IList<Mails.Message>> GetMessages(string folderId, Users.UserId userId, QueryOptions.Query query)
        {
            if (userId == null)
            {
                throw new ArgumentNullException(nameof(userId));
            }

            return await GetMessagesInternal(folderId, userId, query).ConfigureAwait(false);
        }

        private async Task<IList<Mails.Message>> GetMessagesInternal(string folderId, Users.UserId userId, QueryOptions.Query query)
        {
            return await Mails.MessageRequest.Get("me", userId, folderId, query, httpClient, authenticationProvider).ConfigureAwait(false);
        }

        public async Task<Mails.MessageChanges> GetMessageChanges(string nextLinkOrDeltaLink)
        {
            bool isNextLink = nextLinkOrDeltaLink?.StartsWith("http", StringComparison.OrdinalIgnoreCase) == true;

            return await Mails.MessageChanges.Get("me", nextLinkOrDeltaLink, null, Users.UserId.Empty(), isNextLink, null, httpClient, authenticationProvider).ConfigureAwait(false);
        }

        public async Task<Mails.MessageChanges> GetMessageChanges(StandardMailboxFolder standardMailboxFolder)
        {
            string nextLinkOrDeltaLink = null;
            Users.UserId userId = null;

            return await GetMessageChanges(standardMailboxFolder.ToString().ToCamelCase(), nextLinkOrDeltaLink, userId, null).ConfigureAwait(false);
        }

        public async Task<Mails.MessageChanges> GetMessageChanges(StandardMailboxFolder standardMailboxFolder, QueryOptions.Query query)
        {
            string nextLinkOrDeltaLink = null;
            Users.UserId userId = null;

            return await GetMessageChanges(standardMailboxFolder.ToString().ToCamelCase(), nextLinkOrDeltaLink, userId, query).ConfigureAwait(false);
        }

        public async Task<Mails.MessageChanges> GetMessageChanges(string folderId, QueryOptions.Query query)
        {
            string nextLinkOrDeltaLink = null;
            Users.UserId userId = null;

            return await GetMessageChanges(folderId, nextLinkOrDeltaLink, userId, query).ConfigureAwait(false);
        }

        public async Task<Mails.MessageChanges> GetMessageChanges(StandardMailboxFolder standardMailboxFolder, string userId)
        {
            string nextLinkOrDeltaLink = null;
            Users.UserId userIdObj = new Users.UserId(userId);

            return await GetMessageChanges(standardMailboxFolder.ToString().ToCamelCase(), nextLinkOrDeltaLink, userIdObj, null).ConfigureAwait(false);
        }

        public async Task<Mails.MessageChanges> GetMessageChanges(StandardMailboxFolder standardMailboxFolder, Users.UserId userId)
        {
            string nextLinkOrDeltaLink = null;

            return await GetMessageChanges(standardMailboxFolder.ToString().ToCamelCase(), nextLinkOrDeltaLink, userId, null).ConfigureAwait(false);
        }

        public async Task<Mails.MessageChanges> GetMessageChanges(string folderId, string userId)
        {
            string nextLinkOrDeltaLink = null;
            Users.UserId userIdObj = new Users.UserId(userId);

            return await GetMessageChanges(folderId, nextLinkOrDeltaLink, userIdObj, null).ConfigureAwait(false);
        }

        public async Task<Mails.MessageChanges> GetMessageChanges(string folderId, Users.UserId userId)
        {
            string nextLinkOrDeltaLink = null;

            return await GetMessageChanges(folderId, nextLinkOrDeltaLink, userId, null).ConfigureAwait(false);
        }

        public async Task<Mails.MessageChanges> GetMessageChanges(Users.UserId userId, QueryOptions.Query query)
        {
            string nextLinkOrDeltaLink = null;
            bool isNextLink = false;

            return await Mails.MessageChanges.Get("me", nextLinkOrDeltaLink, null, userId, isNextLink, query, httpClient, authenticationProvider).ConfigureAwait(false);
        }

        public async Task<Mails.MessageChanges> GetMessageChanges(StandardMailboxFolder standardMailboxFolder, string userId, QueryOptions.Query query)
        {
            string nextLinkOrDeltaLink = null;
            Users.UserId userIdObj = new Users.UserId(userId);

            return await GetMessageChanges(standardMailboxFolder.ToString().ToCamelCase(), nextLinkOrDeltaLink, userIdObj, query).ConfigureAwait(false);
        }

        public async Task<Mails.MessageChanges> GetMessageChanges(string folderId, string userId, QueryOptions.Query query)
        {
            string nextLinkOrDeltaLink = null;
            Users.UserId userIdObj = new Users.UserId(userId);

            return await GetMessageChanges(folderId, nextLinkOrDeltaLink, userIdObj, query).ConfigureAwait(false);
        }

        public async Task<Mails.MessageChanges> GetMessageChanges(StandardMailboxFolder standardMailboxFolder, Users.UserId userId, QueryOptions.Query query)
        {
            string nextLinkOrDeltaLink = null;

            return await GetMessageChanges(standardMailboxFolder.ToString().ToCamelCase(), nextLinkOrDeltaLink, userId, query).ConfigureAwait(false);
        }

        public async Task<Mails.MessageChanges> GetMessageChanges(string folderId, Users.UserId userId, QueryOptions.Query query)
        {
            string nextLinkOrDeltaLink = null;

            return await GetMessageChanges(folderId, nextLinkOrDeltaLink, userId, query).ConfigureAwait(false);
        }

        private async Task<Mails.MessageChanges> GetMessageChanges(string folderId, string nextLinkOrDeltaLink, Users.UserId userId, QueryOptions.Query query)
        {
            bool isNextLink = nextLinkOrDeltaLink?.StartsWith("http", StringComparison.OrdinalIgnoreCase) == true;

            return await Mails.MessageChanges.Get("me", nextLinkOrDeltaLink, folderId, userId, isNextLink, query, httpClient, authenticationProvider).ConfigureAwait(false);
        }

        public async Task SendMessage(string messageId)
        {
            await SendMessage(messageId, null).ConfigureAwait(false);
        }

        public async Task SendMessage(string messageId, string userId)
        {
            if (messageId == null)
            {
                throw new ArgumentNullException(nameof(messageId));
            }

            await Mails.MessageRequest.Send(messageId, (string.IsNullOrEmpty(userId) == true) ? "me" : userId, httpClient, authenticationProvider).ConfigureAwait(false);
        }
    }
}
