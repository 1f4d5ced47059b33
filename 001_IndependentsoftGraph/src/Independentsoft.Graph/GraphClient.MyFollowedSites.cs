/*
 * Lists followed sites when neither an id nor query options are supplied.
 */
using Independentsoft.Graph.Sites;
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Threading.Tasks;

namespace Independentsoft.Graph
{
    public partial class GraphClient
    {
        public async Task<IList<Site>> GetFollowedSites()
        {
            // Both nulls are cast so the call resolves to the overload taking a string and a
            // Query.
            return await GetFollowedSites((string)null, (QueryOptions.Query)null).ConfigureAwait(false);
        }
    }
}
