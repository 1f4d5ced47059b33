/*
 * Reads a user's automatic-reply settings. There is no separate request for them: the full mailbox
 * settings are fetched and only their automatic-replies part is returned. The public overloads
 * take nothing (the signed-in user), a string ID or a UserId, and all of them lead to one private
 * method that holds the client's shared semaphore during the query.
 */
using System.Threading.Tasks;
using Independentsoft.Graph.QueryOptions;
using Independentsoft.Graph.Users;

namespace Independentsoft.Graph
{
    public partial class GraphClient
    {
        /// <summary>
        /// With no argument, the signed-in user is meant: the ID "me" is wrapped in a UserId.
        /// </summary>
        public async Task<AutomaticRepliesSettings> GetAutomaticRepliesSettings()
        {
            return await GetAutomaticRepliesSettings(new UserId("me")).ConfigureAwait(continueOnCapturedContext: false);
        }

        public async Task<AutomaticRepliesSettings> GetAutomaticRepliesSettings(string userId)
        {
            return await GetAutomaticRepliesSettings(new UserId(userId)).ConfigureAwait(continueOnCapturedContext: false);
        }

        public async Task<AutomaticRepliesSettings> GetAutomaticRepliesSettings(UserId userId)
        {
            return await GetAutomaticRepliesSettingsAsync(userId).ConfigureAwait(continueOnCapturedContext: false);
        }

        private async Task<AutomaticRepliesSettings> GetAutomaticRepliesSettingsAsync(UserId userId)
        {
            // The semaphore is released in the finally block, so a failed query still frees it.
            await semaphoreSlim.WaitAsync().ConfigureAwait(continueOnCapturedContext: false);

            try
            {
                MailboxSettings mailboxSettings = await QueryAsync<MailboxSettings>(query: null, QueryType.MailboxSettings, userId).ConfigureAwait(continueOnCapturedContext: false);
                // Only the automatic-replies part of the fetched settings is returned.
                return mailboxSettings.AutomaticRepliesSetting;
            }
            finally
            {
                semaphoreSlim.Release();
            }
        }
    }
}
