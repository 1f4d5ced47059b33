/*
 * Fetches the root item of a drive by appending "/root" to the Drive service path, optionally
 * after a drive id. Every public overload forwards to GetOneDriveDriveRoot. It builds the path,
 * issues the GET and sets the returned DriveItem's client to this instance.
 */
using Independentsoft.Graph.Files;
using System;
using System.Threading.Tasks;

namespace Independentsoft.Graph
{
    public partial class GraphClient
    {
        public async Task<DriveItem> GetDriveRoot()
        {
            return await GetOneDriveDriveRoot(null, null);
        }

        public async Task<DriveItem> GetDriveRoot(string driveId)
        {
            return await GetDriveRoot(driveId, null);
        }

        public async Task<DriveItem> GetDriveRoot(ResourceId resourceId)
        {
            return await GetDriveRoot(null, resourceId);
        }

        public async Task<DriveItem> GetDriveRoot(string driveId, ResourceId resourceId)
        {
            return await GetOneDriveDriveRoot(driveId, resourceId);
        }

        private async Task<DriveItem> GetOneDriveDriveRoot(string driveId, ResourceId resourceId)
        {
            ResourceId tmp = new ResourceId();
            tmp.Service = ResourceId.Services.Drive;

            // resourceId contributes only Expand and Select; its path is dropped.
            if (resourceId != null)
            {
                tmp.Expand = resourceId.Expand;
                tmp.Select = resourceId.Select;
            }

            if (driveId != null)
            {
                tmp += "/" + driveId;
            }

            // Root comes last, so driveId "abc" yields the service path plus "/abc/root".
            tmp += "/root";

            DriveItem driveItem = await GetAsync<DriveItem>(tmp, false, authenticationResult);
            driveItem.client = this;
            return driveItem;
        }
    }
}
