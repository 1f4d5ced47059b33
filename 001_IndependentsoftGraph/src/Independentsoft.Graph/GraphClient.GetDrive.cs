/*
 * Fetches a drive through the Drive service, either at the bare service path or a specific drive
 * by id. All public overloads forward to GetOneDriveDrive, which builds the path, issues a GET and
 * sets the returned Drive's client to this instance.
 */
using Independentsoft.Graph.Files;
using System;
using System.Threading.Tasks;

namespace Independentsoft.Graph
{
    public partial class GraphClient
    {
        public async Task<Drive> GetDrive()
        {
            return await GetOneDriveDrive(null, null);
        }

        public async Task<Drive> GetDrive(string driveId)
        {
            return await GetDrive(driveId, null);
        }

        public async Task<Drive> GetDrive(ResourceId resourceId)
        {
            return await GetDrive(null, resourceId);
        }

        public async Task<Drive> GetDrive(string driveId, ResourceId resourceId)
        {
            return await GetOneDriveDrive(driveId, resourceId);
        }

        private async Task<Drive> GetOneDriveDrive(string driveId, ResourceId resourceId)
        {
            ResourceId tmp = new ResourceId();
            tmp.Service = ResourceId.Services.Drive;

            // Only Expand and Select are copied from resourceId; its path and other options are
            // ignored.
            if (resourceId != null)
            {
                tmp.Expand = resourceId.Expand;
                tmp.Select = resourceId.Select;
            }

            // With driveId "abc" the path gains "/abc"; with null it stays at the service path.
            if (driveId != null)
            {
                tmp += "/" + driveId;
            }

            Drive drive =  await GetAsync<Drive>(tmp, false, authenticationResult);
            drive.client = this;
            return drive;
        }
    }
}
