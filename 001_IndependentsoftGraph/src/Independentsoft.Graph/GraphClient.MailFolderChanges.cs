using System.Threading.Tasks;
using Independentsoft.Graph.Users;
using Independentsoft.Graph.Mails;
using Independentsoft.Graph.QueryOptions;

namespace Independentsoft.Graph
{
    /// <summary>
    /// Microsoft Graph API client
    /// </summary>
    public partial class GraphClient
    {
        /// <summary>
        /// Retrieves information about the mail folder by user id and standard mail folder name.
        /// </summary>
        /// <param name="standardFolder">Name value from enum.</param>
        /// <param name="userId">User id which supports null value.</param>
        /// <returns>Return information about standard predefined mail folder for the user.</returns>
        public async Task<MailFolder> GetMailFolder(StandardMailboxFolder standardFolder, string userId)
        {
            return await GetMailFolder(standardFolder, new UserId(userId)).ConfigureAwait(false);
        }
        /// <summary>
        /// Retrieves information about the mail folder by standard folder name and user id.
        /// </summary>
        /// <param name="standardFolder">Name value from enum.</param>
        /// <param name="userId">Uswer id.</param>
        /// <returns>Return information about standard predefined mail folder for the user.</returns>
        public async Task<MailFolder> GetMailFolder(StandardMailboxFolder standardFolder, UserId userId)
        {
            return await GetMailFolder(EnumStrings.StandardMailboxFolderToString(standardFolder), userId).ConfigureAwait(false);
        }
        /// <summary>
        /// Retrieves information about the mail folder.
        /// </summary>
        /// <param name="id">Mail folder id.</param>
        /// <returns>Return information about standard predefined mail folder for the user.</returns>
        public async Task<MailFolder> GetMailFolder(string id)
        {
            return await GetMailFolder(id, new UserId()).ConfigureAwait(false);
        }
        /// <summary>
        /// Retrieves information about the mail folder by folder id and user id.
        /// </summary>
        /// <param name="id">Mail folder id.</param>
        /// <param name="userId">User id which supports null value.</param>
        /// <returns>Return information about standard predefined mail folder for the user.</returns>
        public async Task<MailFolder> GetMailFolder(string id, string userId)
        {
            return await GetMailFolder(id, new UserId(userId)).ConfigureAwait(false);
        }
        /// <summary>
        /// Retrieves the mailFolder resources that have changed or have had changes to their subfolders since last time.
        /// </summary>
        /// <returns>MailFolderChanges object, that contains details of mail folder changes.</returns>
        public async Task<MailFolderChanges> GetMailFolderChanges()
        {
            return await GetMailFolderChanges(new UserId()).ConfigureAwait(false);
        }
        /// <summary>
        /// Retrieves the mailFolder resources that have changed or have had changes to their subfolders since the given delta link.
        /// </summary>
        /// <param name="deltaLink">Delta link returned by a previous call.</param>
        /// <returns>MailFolderChanges object, that contains details of mail folder changes.</returns>
        public async Task<MailFolderChanges> GetMailFolderChanges(string deltaLink)
        {
            return await GetMailFolderChangesInternal(deltaLink, new UserId(), null).ConfigureAwait(false);
        }
        /// <summary>
        /// Retrieves the mailFolder resources that have changed or have had changes to their subfolders since last time.
        /// </summary>
        /// <param name="userId">User id.</param>
        /// <returns>MailFolderChanges object, that contains details of mail folder changes.</returns>
        public async Task<MailFolderChanges> GetMailFolderChanges(UserId userId)
        {
            return await GetMailFolderChanges(userId, (Query)null).ConfigureAwait(false);
        }
        /// <summary>
        /// Retrieves the mailFolder resources that have changed or have had changes to their subfolders since last time.
        /// </summary>
        /// <param name="query">Query object for parameters which are passed as query string.</param>
        /// <returns>MailFolderChanges object, that contains details of mail folder changes.</returns>
        public async Task<MailFolderChanges> GetMailFolderChanges(Query query)
        {
            return await GetMailFolderChanges(new UserId(), query).ConfigureAwait(false);
        }
        /// <summary>
        /// Retrieves the mailFolder resources that have changed or have had changes to their subfolders since last time.
        /// </summary>
        /// <param name="userId">User id.</param>
        /// <param name="query">Query object for parameters which are passed as query string.</param>
        /// <returns>MailFolderChanges object, that contains details of mail folder changes.</returns>
        public async Task<MailFolderChanges> GetMailFolderChanges(UserId userId, Query query)
        {
            return await GetMailFolderChangesInternal(null, userId, query).ConfigureAwait(false);
        }

        private async Task<MailFolderChanges> GetMailFolderChangesInternal(string deltaLink, UserId userId, Query query)
        {
            return await GetMailFolderChanges(userId, query, deltaLink).ConfigureAwait(false);
        }
    }
}
