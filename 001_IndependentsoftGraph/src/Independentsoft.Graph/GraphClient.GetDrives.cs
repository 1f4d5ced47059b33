/*
 * Lists drives: every public overload funnels into one private method, which builds the request
 * resource id, applies query options, then either follows a paging link or sends the resource id,
 * wrapping results, next link and delta link in a GetDrivesResponse.
 */
using Independentsoft.Graph.Files;
using Independentsoft.Graph.QueryOptions;
using System;
using System.Threading.Tasks;

namespace Independentsoft.Graph
{
    public partial class GraphClient
    {
        public async Task<GetDrivesResponse> GetDrives()
        {
            return await GetDrives((ResourceId)null, null);
        }

        /// <summary>
        /// Continues paging from a next link returned by an earlier call.
        /// </summary>
        public async Task<GetDrivesResponse> GetDrives(string nextLink)
        {
            return await GetDrives(nextLink, null, null);
        }

        public async Task<GetDrivesResponse> GetDrives(ResourceId resourceId)
        {
            return await GetDrives(resourceId, null);
        }

        public async Task<GetDrivesResponse> GetDrives(Query query)
        {
            return await GetDrives((ResourceId)null, query);
        }

        public async Task<GetDrivesResponse> GetDrives(ResourceId resourceId, Query query)
        {
            return await GetDrives(null, resourceId, query);
        }

        private async Task<GetDrivesResponse> GetDrives(string nextLink, ResourceId resourceId, Query query)
        {
            ResourceId tmp = new ResourceId();
            tmp.Service = ResourceId.Services.Drive;

            if (resourceId != null)
            {
                // A supplied resource id replaces the default whole, so its own Service is kept
                // and the query options below are written onto the caller's object.
                tmp = resourceId;
            }

            if (query != null)
            {
                tmp.Expand = query.Expand;
                tmp.Filter = query.Filter;
                tmp.Select = query.Select;
                tmp.Skip = query.Skip;
                tmp.Top = query.Top;
                tmp.Sort = query.Sort;
            }

            // A next link takes precedence; the resource id is still used below for the delta
            // link.
            ODataAsyncResponse<Drive[]> response = nextLink != null ? await GetAsync<Drive[]>(nextLink, authenticationResult) : await GetAsync<Drive[]>(tmp, authenticationResult);

            return new GetDrivesResponse(this, response.Data, response.NextLink, GetDeltaLink(tmp.ToString()), tmp);
        }
    }
}
