using Independentsoft.Graph.Files;
using System.Collections.Generic;
using System.IO;
using System.Threading.Tasks;

namespace Independentsoft.Graph
{
    public partial class GraphClient
    {
        #region DriveItem

        public async Task CheckInDriveItem(string itemId, ResourceId resourceId)
        {
            await CheckInDriveItemAsync(itemId, resourceId).ConfigureAwait(false);
        }

        public async Task CheckOutDriveItem(string itemId)
        {
            await CheckOutDriveItemAsync(itemId).ConfigureAwait(false);
        }

        public async Task CheckOutDriveItem(string itemId, ResourceId resourceId)
        {
            await CheckOutDriveItemAsync(itemId, resourceId).ConfigureAwait(false);
        }

        public async Task<Stream> GetDriveItemAsStream(string itemId)
        {
            return await GetDriveItemAsStreamAsync(itemId).ConfigureAwait(false);
        }

        public async Task<Stream> GetDriveItemAsStream(string itemId, ResourceId resourceId)
        {
            return await GetDriveItemAsStreamAsync(itemId, resourceId).ConfigureAwait(false);
        }

        public async Task<IList<DriveItemVersion>> GetDriveItemVersions(string itemId)
        {
            return await GetDriveItemVersionsAsync(itemId).ConfigureAwait(false);
        }

        public async Task<IList<DriveItemVersion>> GetDriveItemVersions(string itemId, ResourceId resourceId)
        {
            return await GetDriveItemVersionsAsync(itemId, resourceId).ConfigureAwait(false);
        }

        public async Task<DriveItemVersion> GetDriveItemVersion(string versionId, string itemId)
        {
            return await GetDriveItemVersionAsync(versionId, itemId).ConfigureAwait(false);
        }

        public async Task<DriveItemVersion> GetDriveItemVersion(string versionId, string itemId, ResourceId resourceId)
        {
            return await GetDriveItemVersionAsync(versionId, itemId, resourceId).ConfigureAwait(false);
        }

        public async Task RestoreDriveItemVersion(string versionId, string itemId)
        {
            await RestoreDriveItemVersionAsync(versionId, itemId).ConfigureAwait(false);
        }

        public async Task RestoreDriveItemVersion(string versionId, string itemId, ResourceId resourceId)
        {
            await RestoreDriveItemVersionAsync(versionId, itemId, resourceId).ConfigureAwait(false);
        }

        public async Task<byte[]> GetDriveItemAsByteArray(string itemId)
        {
            return await GetDriveItemAsByteArrayAsync(itemId).ConfigureAwait(false);
        }

        public async Task<byte[]> GetDriveItemAsByteArray(string itemId, long rangeBegin, long rangeEnd)
        {
            return await GetDriveItemAsByteArrayAsync(itemId, rangeBegin, rangeEnd).ConfigureAwait(false);
        }

        public async Task<byte[]> GetDriveItemAsByteArray(string itemId, ResourceId resourceId)
        {
            return await GetDriveItemAsByteArrayAsync(itemId, resourceId).ConfigureAwait(false);
        }

        public async Task<byte[]> GetDriveItemAsByteArray(string itemId, ResourceId resourceId, long rangeBegin, long rangeEnd)
        {
            return await GetDriveItemAsByteArrayAsync(itemId, resourceId, rangeBegin, rangeEnd).ConfigureAwait(false);
        }

        #region move

        public async Task<DriveItem> MoveDriveItem(string itemId, string destinationName)
        {
            return await MoveDriveItemAsync(itemId, destinationName).ConfigureAwait(false);
        }

        public async Task<DriveItem> MoveDriveItem(string itemId, string destinationName, ItemReference destinationFolder)
        {
            return await MoveDriveItemAsync(itemId, destinationName, destinationFolder).ConfigureAwait(false);
        }

        public async Task<DriveItem> MoveDriveItem(string itemId, string destinationName, ResourceId resourceId)
        {
            return await MoveDriveItemAsync(itemId, destinationName, resourceId).ConfigureAwait(false);
        }

        public async Task<DriveItem> MoveDriveItem(string itemId, string destinationName, ItemReference destinationFolder, ResourceId resourceId)
        {
            return await MoveDriveItemAsync(itemId, destinationName, destinationFolder, resourceId).ConfigureAwait(false);
        }

        #endregion

        #region copy

        public async Task<string> CopyDriveItem(string itemId, string destinationName)
        {
            return await CopyDriveItemAsync(itemId, destinationName).ConfigureAwait(false);
        }

        public async Task<string> CopyDriveItem(string itemId, string destinationName, ItemReference destinationFolder)
        {
            return await CopyDriveItemAsync(itemId, destinationName, destinationFolder).ConfigureAwait(false);
        }

        #endregion
        #endregion
    }
}
