/*
 * Lists recently used drive items by sending a GET to the Drive service path plus "/recent" and
 * wrapping the result page in a DriveItemCollection tied to this client.
 */
using Independentsoft.Graph.Files;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Independentsoft.Graph
{
    public partial class GraphClient
    {
        public async Task<IList<DriveItem>> GetRecentDriveItems()
        {
            return await GetOneDriveRecentDriveItems();
        }
        private async Task<IList<DriveItem>> GetOneDriveRecentDriveItems()
        {
            ResourceId tmp = new ResourceId();
            tmp.Service = ResourceId.Services.Drive;

            // tmp is not reassigned here, so the delta link and the collection's stored path below
            // are built from the service path without "/recent".
            ODataAsyncResponse<DriveItem[]> response = await GetAsync<DriveItem[]>(tmp + "/recent", false, authenticationResult);

            DriveItemCollection driveItemActivityCollection = new DriveItemCollection(this, response.Data, response.NextLink, GetDeltaLink(tmp.ToString()));
            driveItemActivityCollection.resourceId = tmp;
            return driveItemActivityCollection;
        }
    }
}
