using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using System.Threading.Tasks;
using Independentsoft.Graph.Files;
using Independentsoft.Json.Parser;

namespace Independentsoft.Graph
{
    public partial class GraphClient
    {
        /// <summary>
        /// Gets a collection of DriveItemActivity resources from the activities relationship. Only works for the activities of the root folder with resourceId set.
        /// </summary>
        /// <param name="driveItemId">The ID of the driveItem.</param>
        /// <param name="resourceId">The ID of the resourceId.</param>
        /// <returns>A collection of DriveItemActivity resources from the activities relationship. Only works for the activities of the root folder with resourceId set.</returns>
        public async Task<IList<DriveItemActivity>> GetDriveItemActivities(string driveItemId, ResourceId resourceId)
        {
            string address = GetDriveItemActivitiesRequestUrl(resourceId, driveItemId);

            IList<DriveItemActivity> result = new List<DriveItemActivity>();

            using (var requestMessage = new HttpRequestMessage(HttpMethod.Get, address))
            {
                using (var responseMessage = await SendAsync(requestMessage).ConfigureAwait(false))
                {
                    if (responseMessage.IsSuccessStatusCode)
                    {
                        using (Stream stream = await responseMessage.Content.ReadAsStreamAsync().ConfigureAwait(false))
                        {
                            JsonObject entry = (JsonObject)new Json.Parser.JsonParser(new System.IO.StreamReader(stream)).Parse();

                            if (entry != null)
                            {
                                foreach (JsonValue current in entry.GetArrayValues("value"))
                                {
                                    DriveItemActivity item = new DriveItemActivity((JsonObject)current);
                                    result.Add(item);
                                }
                            }
                        }
                    }
                    else
                    {
                        await HandleError(responseMessage, address).ConfigureAwait(false);
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// Download the contents of the primary stream (file) of a DriveItem. Only driveItems with the file property can be downloaded.
        /// </summary>
        /// <param name="driveItemId">The ID of the driveItem.</param>
        /// <returns>A Stream instance with the contents of the primary stream (file) of a DriveItem. Only driveItems with the file property can be downloaded.</returns>
        public async Task<Stream> GetDriveItemAsStream(string driveItemId)
        {
            return await GetDriveItemAsStream(driveItemId, (ResourceId)null).ConfigureAwait(false);
        }

        /// <summary>
        /// Download the contents of the primary stream (file) of a DriveItem. Only driveItems with the file property can be downloaded.
        /// </summary>
        /// <param name="driveItemId">The ID of the driveItem.</param>
        /// <param name="resourceId">The ID of the resourceId.</param>
        /// <returns>A Stream instance with the contents of the primary stream (file) of a DriveItem. Only driveItems with the file property can be downloaded.</returns>
        public async Task<Stream> GetDriveItemAsStream(string driveItemId, ResourceId resourceId)
        {
            return await DownloadDriveItemStream(driveItemId, resourceId).ConfigureAwait(false);
        }

        private async Task<Stream> DownloadDriveItemStream(string driveItemId, ResourceId resourceId)
        {
            if (driveItemId is null)
            {
                throw new ArgumentNullException(nameof(driveItemId));
            }

            string address = GetDriveItemRequestUrl(resourceId, driveItemId) + Constants.ContentPath;

            using (var requestMessage = new HttpRequestMessage(HttpMethod.Get, address))
            {
                var responseMessage = await SendAsync(requestMessage).ConfigureAwait(false);

                if (responseMessage.IsSuccessStatusCode)
                {
                    return await responseMessage.Content.ReadAsStreamAsync().ConfigureAwait(false);
                }
                else
                {
                    await HandleError(responseMessage, address).ConfigureAwait(false);
                }
            }

            return null;
        }

        /// <summary>
        /// Download the contents of the primary stream (file) of a DriveItem. Only driveItems with the file property can be downloaded.
        /// </summary>
        /// <param name="driveItemId">The ID of the driveItem.</param>
        /// <returns>A byte array with the contents of the primary stream (file) of a DriveItem. Only driveItems with the file property can be downloaded.</returns>
        public async Task<byte[]> GetDriveItemAsByteArray(string driveItemId)
        {
            return await GetDriveItemAsByteArray(driveItemId, -1, -1).ConfigureAwait(false);
        }

        /// <summary>
        /// Download the contents of the primary stream (file) of a DriveItem. Only driveItems with the file property can be downloaded.
        /// </summary>
        /// <param name="driveItemId">The ID of the driveItem.</param>
        /// <param name="bytePosition">The byte position in the file to begin downloading from.</param>
        /// <param name="byteCount">The number of bytes to download from the file.</param>
        /// <returns>A byte array with the contents of the primary stream (file) of a DriveItem. Only driveItems with the file property can be downloaded.</returns>
        public async Task<byte[]> GetDriveItemAsByteArray(string driveItemId, long bytePosition, long byteCount)
        {
            return await GetDriveItemAsByteArray(driveItemId, (ResourceId)null, bytePosition, byteCount).ConfigureAwait(false);
        }

        /// <summary>
        /// Download the contents of the primary stream (file) of a DriveItem. Only driveItems with the file property can be downloaded.
        /// </summary>
        /// <param name="driveItemId">The ID of the driveItem.</param>
        /// <param name="resourceId">The ID of the resourceId.</param>
        /// <returns>A byte array with the contents of the primary stream (file) of a DriveItem. Only driveItems with the file property can be downloaded.</returns>
        public async Task<byte[]> GetDriveItemAsByteArray(string driveItemId, ResourceId resourceId)
        {
            return await GetDriveItemAsByteArray(driveItemId, resourceId, -1, -1).ConfigureAwait(false);
        }

        /// <summary>
        /// Download the contents of the primary stream (file) of a DriveItem. Only driveItems with the file property can be downloaded.
        /// </summary>
        /// <param name="driveItemId">The ID of the driveItem.</param>
        /// <param name="resourceId">The ID of the resourceId.</param>
        /// <param name="bytePosition">The byte position in the file to begin downloading from.</param>
        /// <param name="byteCount">The number of bytes to download from the file.</param>
        /// <returns>A byte array with the contents of the primary stream (file) of a DriveItem. Only driveItems with the file property can be downloaded.</returns>
        public async Task<byte[]> GetDriveItemAsByteArray(string driveItemId, ResourceId resourceId, long bytePosition, long byteCount)
        {
            return await DownloadDriveItemBytes(driveItemId, resourceId, bytePosition, byteCount).ConfigureAwait(false);
        }

        private async Task<byte[]> DownloadDriveItemBytes(string driveItemId, ResourceId resourceId, long bytePosition, long byteCount)
        {
            if (driveItemId is null)
            {
                throw new ArgumentNullException(nameof(driveItemId));
            }

            string address = GetDriveItemRequestUrl(resourceId, driveItemId) + Constants.ContentPath;

            byte[] result = null;

            using (var requestMessage = new HttpRequestMessage(HttpMethod.Get, address))
            {
                if (bytePosition >= 0 && byteCount > 0)
                {
                    requestMessage.Headers.Add("Range", "bytes=" + bytePosition + "-" + (bytePosition + byteCount - 1));
                }

                using (var responseMessage = await SendAsync(requestMessage).ConfigureAwait(false))
                {
                    if (responseMessage.IsSuccessStatusCode)
                    {
                        var content = await responseMessage.Content.ReadAsByteArrayAsync().ConfigureAwait(false);
                        result = content;
                    }
                    else
                    {
                        await HandleError(responseMessage, address).ConfigureAwait(false);
                    }
                }
            }

            return result;
        }
    }
}
