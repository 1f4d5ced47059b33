/*
 * Drive-item check-in, check-out, version listing and restore, content download and move are
 * wrapped here as public methods that each forward to a private async counterpart. Every
 * counterpart builds its URL from GetDriveItemUrl(resourceId, itemId) plus a suffix and sends the
 * request through SendAsync. On any non-success status it passes the response to OnRequestError.
 * Check-in, check-out and restore share PostDriveItemAction. Downloads return the content either
 * as an open stream or as bytes, optionally limited to a byte range. Version listing and move
 * parse the JSON response with JsonParser into model objects.
 */
using Independentsoft.Graph.Files;
using Independentsoft.Json.Parser;
using System.Collections.Generic;
using System.IO;
using System.Net.Http;
using System.Threading.Tasks;

namespace Independentsoft.Graph
{
    public partial class GraphClient
    {
        #region DriveItem

        /// <summary>
        /// Only a resourceId overload exists for check-in; the value is handed unchanged to
        /// GetDriveItemUrl.
        /// </summary>
        public async Task CheckInDriveItem(string itemId, ResourceId resourceId)
        {
            await CheckInDriveItemAsync(itemId, resourceId).ConfigureAwait(false);
        }

        /// <summary>
        /// Overloads without a resourceId leave the private method's optional resourceId at null,
        /// so GetDriveItemUrl receives null for it.
        /// </summary>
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

        /// <summary>
        /// The range bounds go straight to the private method, which adds a Range header only when
        /// rangeBegin is zero or more.
        /// </summary>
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

        /// <summary>
        /// Check-in always posts an empty JSON object "{}" as its body, unlike check-out and
        /// restore, which post without content.
        /// </summary>
        private async Task CheckInDriveItemAsync(string itemId, ResourceId resourceId)
        {
            await PostDriveItemAction(GetDriveItemUrl(resourceId, itemId) + "/checkin", "{}").ConfigureAwait(false);
        }

        private async Task CheckOutDriveItemAsync(string itemId, ResourceId resourceId = null)
        {
            await PostDriveItemAction(GetDriveItemUrl(resourceId, itemId) + "/checkout", null).ConfigureAwait(false);
        }

        /// <summary>
        /// Posts to the item's "/versions/{versionId}/restoreVersion" path; the versionId is
        /// concatenated as given, without escaping.
        /// </summary>
        private async Task RestoreDriveItemVersionAsync(string versionId, string itemId, ResourceId resourceId = null)
        {
            await PostDriveItemAction(GetDriveItemUrl(resourceId, itemId) + "/versions/" + versionId + "/restoreVersion", null).ConfigureAwait(false);
        }

        /// <summary>
        /// A null body produces a POST with no content at all; a non-null body is sent as
        /// application/json in RequestEncoding. The response body is never read, and the response
        /// is disposed once the status has been checked.
        /// </summary>
        private async Task PostDriveItemAction(string url, string body)
        {
            using (HttpRequestMessage request = new HttpRequestMessage(HttpMethod.Post, url))
            {
                if (body != null)
                {
                    request.Content = new StringContent(body, RequestEncoding, "application/json");
                }

                using (HttpResponseMessage response = await SendAsync(request).ConfigureAwait(false))
                {
                    if (!response.IsSuccessStatusCode)
                    {
                        await OnRequestError(response, url, body).ConfigureAwait(false);
                    }
                }
            }
        }

        private async Task<Stream> GetDriveItemAsStreamAsync(string itemId, ResourceId resourceId = null)
        {
            string url = GetDriveItemUrl(resourceId, itemId) + "/content";

            // The response is deliberately not disposed here, because the returned stream reads
            // from its content. Closing the stream is left to the caller.
            HttpResponseMessage response = await SendAsync(new HttpRequestMessage(HttpMethod.Get, url)).ConfigureAwait(false);

            if (!response.IsSuccessStatusCode)
            {
                await OnRequestError(response, url, null).ConfigureAwait(false);
            }

            return await response.Content.ReadAsStreamAsync().ConfigureAwait(false);
        }

        /// <summary>
        /// Range download without a resourceId; it passes null so the general overload resolves the
        /// URL the same way the other no-resourceId calls do.
        /// </summary>
        private async Task<byte[]> GetDriveItemAsByteArrayAsync(string itemId, long rangeBegin, long rangeEnd)
        {
            return await GetDriveItemAsByteArrayAsync(itemId, null, rangeBegin, rangeEnd).ConfigureAwait(false);
        }

        /// <summary>
        /// The defaults of -1 for both bounds mean "whole file". For example, rangeBegin 0 and
        /// rangeEnd 99 send "Range: bytes=0-99", an inclusive range of 100 bytes. Any negative
        /// rangeBegin skips the header entirely.
        /// </summary>
        private async Task<byte[]> GetDriveItemAsByteArrayAsync(string itemId, ResourceId resourceId = null, long rangeBegin = -1, long rangeEnd = -1)
        {
            string url = GetDriveItemUrl(resourceId, itemId) + "/content";

            using (HttpRequestMessage request = new HttpRequestMessage(HttpMethod.Get, url))
            {
                if (rangeBegin >= 0)
                {
                    request.Headers.Range = new System.Net.Http.Headers.RangeHeaderValue(rangeBegin, rangeEnd);
                }

                using (HttpResponseMessage response = await SendAsync(request).ConfigureAwait(false))
                {
                    if (!response.IsSuccessStatusCode)
                    {
                        await OnRequestError(response, url, null).ConfigureAwait(false);
                    }

                    // The bytes are read inside the using block, so the content is fully buffered
                    // before the response is disposed.
                    return await response.Content.ReadAsByteArrayAsync().ConfigureAwait(false);
                }
            }
        }

        private async Task<IList<DriveItemVersion>> GetDriveItemVersionsAsync(string itemId, ResourceId resourceId = null)
        {
            string url = GetDriveItemUrl(resourceId, itemId) + "/versions";
            // The list is created before the request is sent and is filled only from the parsed
            // response.
            IList<DriveItemVersion> versions = new List<DriveItemVersion>();

            using (HttpResponseMessage response = await SendAsync(new HttpRequestMessage(HttpMethod.Get, url)).ConfigureAwait(false))
            {
                if (!response.IsSuccessStatusCode)
                {
                    await OnRequestError(response, url, null).ConfigureAwait(false);
                }

                using (Stream stream = await response.Content.ReadAsStreamAsync().ConfigureAwait(false))
                {
                    // The root of the response is cast to JsonObject, and its "value" array holds
                    // the version entries.
                    JsonObject jsonObject = (JsonObject)new JsonParser(new StreamReader(stream)).Parse();

                    // Each array element becomes one DriveItemVersion, added in the order the
                    // server returned it.
                    foreach (JsonObject version in jsonObject.GetArrayValues("value"))
                    {
                        versions.Add(new DriveItemVersion(version));
                    }
                }
            }

            return versions;
        }

        /// <summary>
        /// Rename-only form with a resourceId: it passes a null destinationFolder, so no
        /// parentReference is written into the body.
        /// </summary>
        private async Task<DriveItem> MoveDriveItemAsync(string itemId, string destinationName, ResourceId resourceId)
        {
            return await MoveDriveItemAsync(itemId, destinationName, null, resourceId).ConfigureAwait(false);
        }

        /// <summary>
        /// The body is assembled by hand. Starting from "{", it appends a "parentReference" member
        /// when a folder is given and a "name" member when a name is given.
        /// </summary>
        private async Task<DriveItem> MoveDriveItemAsync(string itemId, string destinationName, ItemReference destinationFolder = null, ResourceId resourceId = null)
        {
            string url = GetDriveItemUrl(resourceId, itemId);
            string body = "{";

            if (destinationFolder != null)
            {
                // The comma is appended unconditionally after parentReference, in case a name
                // member follows.
                body += "\"parentReference\":" + destinationFolder.ToUpdateJson() + ",";
            }

            if (destinationName != null)
            {
                body += JsonWriter.UpdateStringProperty("name", destinationName);
            }

            // Any trailing comma is trimmed before closing the object. With only a folder,
            // "{\"parentReference\":X," becomes "{\"parentReference\":X}". With neither argument,
            // the body is "{}".
            body = body.TrimEnd(',') + "}";

            // The move is a PATCH on the item URL itself, with no action suffix.
            using (HttpRequestMessage request = new HttpRequestMessage(new HttpMethod("PATCH"), url))
            {
                request.Content = new StringContent(body, RequestEncoding, "application/json");

                using (HttpResponseMessage response = await SendAsync(request).ConfigureAwait(false))
                {
                    if (!response.IsSuccessStatusCode)
                    {
                        await OnRequestError(response, url, body).ConfigureAwait(false);
                    }

                    using (Stream stream = await response.Content.ReadAsStreamAsync().ConfigureAwait(false))
                    {
                        // The updated item returned by the server is parsed into a DriveItem, so
                        // the caller gets the item's state after the move.
                        return new DriveItem((JsonObject)new JsonParser(new StreamReader(stream)).Parse());
                    }
                }
            }
        }
        #endregion
    }
}
