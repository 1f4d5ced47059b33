/*
 * Lists activities for a drive by appending "/activities" to the Drive service path, optionally
 * after a drive id. The public overloads all forward to GetOneDriveDriveItemActivities. It builds
 * the path, issues a GET for an array and wraps the first page and its next link in a
 * DriveItemActivityCollection tied to this client.
 */
using Independentsoft.Graph.Files;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Independentsoft.Graph
{
    public partial class GraphClient
    {
        public async Task<IList<DriveItemActivity>> GetDriveItemActivities()
        {
            return await GetOneDriveDriveItemActivities(null, null);
        }

        public async Task<IList<DriveItemActivity>> GetDriveItemActivities(string driveId)
        {
            return await GetDriveItemActivities(driveId, null);
        }

        public async Task<IList<DriveItemActivity>> GetDriveItemActivities(ResourceId resourceId)
        {
            return await GetDriveItemActivities(null, resourceId);
        }

        public async Task<IList<DriveItemActivity>> GetDriveItemActivities(string driveId, ResourceId resourceId)
        {
            return await GetOneDriveDriveItemActivities(driveId, resourceId);
        }

        private async Task<IList<DriveItemActivity>> GetOneDriveDriveItemActivities(string driveId, ResourceId resourceId)
        {
            ResourceId tmp = new ResourceId();
            tmp.Service = ResourceId.Services.Drive;

            // Only Expand and Select are taken from resourceId; its own path is not used.
            if (resourceId != null)
            {
                tmp.Expand = resourceId.Expand;
                tmp.Select = resourceId.Select;
            }

            if (driveId != null)
            {
                tmp += "/" + driveId;
            }

            // Example: driveId "abc" gives the service path plus "/abc/activities"; with no id the
            // segment follows the service path directly.
            tmp += "/activities";

            ODataAsyncResponse<DriveItemActivity[]> response = await GetAsync<DriveItemActivity[]>(tmp, false, authenticationResult);

            DriveItemActivityCollection driveItemActivityCollection = new DriveItemActivityCollection(this, response.Data, response.NextLink, null);
            // The collection keeps the full request path, including "/activities", next to the
            // next link.
            driveItemActivityCollection.resourceId = tmp;
            return driveItemActivityCollection;
        }
    }
}
