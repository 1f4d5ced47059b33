/*
 * Public overloads of GetChildMailFolders fill in defaults and pass the folder id, a UserId and an
 * optional Query on to one overload taking all three. That overload goes through
 * GetChildMailFoldersInternal, which calls the GetChildMailFolders overload that takes the UserId
 * first.
 */
using System;
using System.Collections.Generic;
using System.Net.Http;
using Independentsoft.Json.Parser;
using Independentsoft.Graph.QueryOptions;
using Independentsoft.Graph.Mails;
using Independentsoft.Graph.Users;

namespace Independentsoft.Graph
{
    public partial class GraphClient
    {
        /// <summary>
        /// With no user given, a UserId is built with its parameterless constructor.
        /// </summary>
        public async System.Threading.Tasks.Task<IList<MailFolder>> GetChildMailFolders(string id)
        {
            return await GetChildMailFolders(id, new UserId()).ConfigureAwait(false);
        }

        public async System.Threading.Tasks.Task<IList<MailFolder>> GetChildMailFolders(string id, string userId)
        {
            return await GetChildMailFolders(id, new UserId(userId)).ConfigureAwait(false);
        }

        /// <summary>
        /// Passes a null Query, which means no query options.
        /// </summary>
        public async System.Threading.Tasks.Task<IList<MailFolder>> GetChildMailFolders(string id, UserId userId)
        {
            return await GetChildMailFolders(id, userId, null).ConfigureAwait(false);
        }

        public async System.Threading.Tasks.Task<IList<MailFolder>> GetChildMailFolders(string id, Query query)
        {
            return await GetChildMailFolders(id, new UserId(), query).ConfigureAwait(false);
        }

        public async System.Threading.Tasks.Task<IList<MailFolder>> GetChildMailFolders(string id, string userId, Query query)
        {
            return await GetChildMailFolders(id, new UserId(userId), query).ConfigureAwait(false);
        }

        /// <summary>
        /// Every shorter overload in this file ends up here.
        /// </summary>
        public async System.Threading.Tasks.Task<IList<MailFolder>> GetChildMailFolders(string id, UserId userId, Query query)
        {
            return await GetChildMailFoldersInternal(id, userId, query).ConfigureAwait(false);
        }

        private async System.Threading.Tasks.Task<IList<MailFolder>> GetChildMailFoldersInternal(string id, UserId userId, Query query)
        {
            // The argument order changes here to (userId, id, query), so overload resolution picks
            // the UserId-first overload rather than calling back into this method.
            return await GetChildMailFolders(userId, id, query).ConfigureAwait(false);
        }
    }
}
