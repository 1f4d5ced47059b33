/*
 * Adds an overload that takes only query options and lists the followed sites with no id given.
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
        public async Task<IList<Site>> GetFollowedSites(QueryOptions.Query queryOptions)
        {
            // The cast to string picks the overload whose first parameter is a string, passed here
            // as null.
            return await GetFollowedSites((string)null, queryOptions).ConfigureAwait(false);
        }
    }
}
