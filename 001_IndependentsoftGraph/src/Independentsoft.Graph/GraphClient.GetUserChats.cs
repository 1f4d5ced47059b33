/*
 * Two GetChats overloads wrap a string user id in a UserId and forward it, with or without a
 * Query, to the GetChats overload taking a UserId.
 */
using System;
using System.Collections.Generic;
using System.Net.Http;
using Independentsoft.Graph.Teams;
using Independentsoft.Graph.Users;
using Independentsoft.Graph.Groups;
using Independentsoft.Graph.Mails;
using Independentsoft.Json.Parser;
using Independentsoft.Graph.QueryOptions;
using Independentsoft.Graph.Files;

namespace Independentsoft.Graph
{
    public partial class GraphClient
    {
        /// <summary>
        /// Without a query, null is forwarded as the Query argument.
        /// </summary>
        public async System.Threading.Tasks.Task<IList<Chat>> GetChats(string userId)
        {
            return await GetChats(new UserId(userId), null).ConfigureAwait(false);
        }

        /// <summary>
        /// The string id goes into new UserId(userId) before forwarding.
        /// </summary>
        public async System.Threading.Tasks.Task<IList<Chat>> GetChats(string userId, QueryOptions.Query query)
        {
            return await GetChats(new UserId(userId), query).ConfigureAwait(false);
        }
    }
}
