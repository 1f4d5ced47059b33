/*
 * Fetches a drive item, its thumbnail sets or one of its versions over HTTP GET, each at a URL
 * that GetDriveItemUrl builds from an optional ResourceId and an item path or id. Each request
 * goes through SendAsync. A successful body is parsed into a JsonObject and wrapped in a model
 * object, while a failed response is passed to OnRequestError with the request URL. The overloads
 * without a ResourceId pass null to the overloads that take one, and those defer to private
 * helpers that hold the request logic.
 */
using System;
using System.Net.Http;
using System.IO;
using System.Collections.Generic;
using System.Threading.Tasks;
using Independentsoft.Graph.Files;
using Independentsoft.Json.Parser;
using JsonParser = Independentsoft.Json.Parser.JsonParser;

namespace Independentsoft.Graph
{
	public partial class GraphClient
	{
        /// <summary>
        /// Gets a driveitem.
        /// </summary>
        /// <param name="itemPath">The path to the item within the drive.</param>
        /// <returns>The driveitem.</returns>
        public async Task<DriveItem> GetDriveItemContent(string itemPath, ResourceId resourceId = null)
        {
			// Only null is rejected here; an empty path still goes on to GetDriveItemUrl.
			if (itemPath == null)
			{
                throw new ArgumentNullException("itemPath");
			}

            // No suffix is appended, so the GET targets the item itself; a null resourceId is
            // passed through to GetDriveItemUrl as is.
            string id = GetDriveItemUrl(resourceId, itemPath);

            // Stays null when the body parses to null, or when OnRequestError returns instead of
            // throwing, so callers must handle a null result.
            DriveItem driveItem = null;

            using (var requestMessage = new HttpRequestMessage(HttpMethod.Get, id))
            {
                // The nested using blocks dispose the response before the request once the body
                // has been read.
                using (var responseMessage = await SendAsync(requestMessage).ConfigureAwait(false))
                {
                    if (responseMessage.IsSuccessStatusCode)
                    {
                        using (Stream stream = await responseMessage.Content.ReadAsStreamAsync().ConfigureAwait(false))
                        {
                            // The cast requires the top-level JSON value to be an object; any
                            // other kind of value makes the cast throw InvalidCastException.
                            JsonObject jsonObject = (JsonObject)new JsonParser(new System.IO.StreamReader(stream)).Parse();
                            if (jsonObject != null)
                            {
                                driveItem = new DriveItem(jsonObject);
                            }
                        }
                    }
                    else
                    {
                        // Error responses are reported together with the URL that was requested.
                        await OnRequestError(responseMessage, id, null).ConfigureAwait(false);
                    }
                }
            }

            return driveItem;
        }

        /// <summary>
        /// Retrieve a list of thumbnail sets.
        /// </summary>
        /// <param name="itemPath">The path to the driveitem.</param>
        /// <returns>List thumbnailSets availble.</returns>
        public async Task<IList<ThumbnailSet>> GetDriveItemThumbnails(string itemPath, ResourceId resourceId = null)
        {
            // Forwards unchanged; the null check on itemPath happens in GetThumbnailSets.
            return await GetThumbnailSets(itemPath, resourceId).ConfigureAwait(false);
        }

        /// <summary>
        /// Retrieve a list of thumbnail sets.
        /// </summary>
        /// <param name="itemPath">The path to the driveitem.</param>
        /// <returns>List thumbnailSets availble.</returns>
        public async Task<IList<ThumbnailSet>> GetDriveItemThumbnails(string itemPath)
        {
            // With two arguments, only the overload taking a ResourceId applies, so this call does
            // not recurse into itself.
            return await GetDriveItemThumbnails(itemPath, null).ConfigureAwait(false);
        }

        private async Task<IList<ThumbnailSet>> GetThumbnailSets(string itemPath, ResourceId resourceId)
        {
            if (itemPath == null)
            {
                throw new ArgumentNullException("itemPath");
            }

            // For example, if GetDriveItemUrl returns U, the request goes to U/thumbnails.
            string id = GetDriveItemUrl(resourceId, itemPath) + $"/thumbnails";

            // Starts as an empty list rather than null, so a null parse, or an error that
            // OnRequestError handles without throwing, returns an empty list.
            IList<ThumbnailSet> thumbnailSets = new List<ThumbnailSet>();

            using (var requestMessage = new HttpRequestMessage(HttpMethod.Get, id))
            {
                using (var responseMessage = await SendAsync(requestMessage).ConfigureAwait(false))
                {
                    if (responseMessage.IsSuccessStatusCode)
                    {
                        using (Stream stream = await responseMessage.Content.ReadAsStreamAsync().ConfigureAwait(false))
                        {
                            JsonObject jsonObject = (JsonObject)new JsonParser(new System.IO.StreamReader(stream)).Parse();
                            if (jsonObject != null)
                            {
                                // Each element of the "value" array is cast to JsonObject and
                                // added in array order; an element of any other kind makes the
                                // cast throw.
                                foreach (JsonValue item in jsonObject.GetArrayValues("value"))
                                {
                                    thumbnailSets.Add(new ThumbnailSet((JsonObject)item));
                                }
                            }
                        }
                    }
                    else
                    {
                        await OnRequestError(responseMessage, id, null).ConfigureAwait(false);
                    }
                }
            }

            return thumbnailSets;
        }

        /// <summary>
        /// Retrieve a versions of the driveitem.
        /// </summary>
        /// <param name="id">The unique identifier of the driveitem.</param> 
        /// <param name="versionId">The unique identifier of the driveitem version.</param> 
        /// <returns></returns>
        public async Task<DriveItemVersion> GetDriveItemVersion(string id, string versionId, ResourceId resourceId = null)
        {
            // Forwards unchanged; the null checks happen in GetVersion.
            return await GetVersion(id, versionId, resourceId).ConfigureAwait(false);
        }

        /// <summary>
        /// Retrieve a versions of the driveitem.
        /// </summary>
        /// <param name="id">The unique identifier of the driveitem.</param> 
        /// <param name="versionId">The unique identifier of the driveitem version.</param> 
        /// <returns></returns>
        public async Task<DriveItemVersion> GetDriveItemVersion(string id, string versionId)
        {
            return await GetDriveItemVersion(id, versionId, null).ConfigureAwait(false);
        }

        private async Task<DriveItemVersion> GetVersion(string id, string versionId, ResourceId resourceId)
        {
            // Both identifiers are checked before any URL is built, so a null in either throws
            // without sending a request.
            if (id == null)
            {
                throw new ArgumentNullException("id");
            }

            if (versionId == null)
            {
                throw new ArgumentNullException("versionId");
            }

            // The item id goes into GetDriveItemUrl where the other methods pass a path, and
            // versionId is inserted without escaping; for example, versionId 3 with base U gives
            // U/versions/3.
            string url = GetDriveItemUrl(resourceId, id) + $"/versions/{versionId}";

            DriveItemVersion driveItemVersion = null;

            using (var requestMessage = new HttpRequestMessage(HttpMethod.Get, url))
            {
                using (var responseMessage = await SendAsync(requestMessage).ConfigureAwait(false))
                {
                    if (responseMessage.IsSuccessStatusCode)
                    {
                        using (Stream stream = await responseMessage.Content.ReadAsStreamAsync().ConfigureAwait(false))
                        {
                            JsonObject jsonObject = (JsonObject)new JsonParser(new System.IO.StreamReader(stream)).Parse();
                            if (jsonObject != null)
                            {
                                driveItemVersion = new DriveItemVersion(jsonObject);
                            }
                        }
                    }
                    else
                    {
                        // The failing versions URL, not the bare item id, is the one reported.
                        await OnRequestError(responseMessage, url, null).ConfigureAwait(false);
                    }
                }
            }

            // Null unless a successful response parsed to a non-null object.
            return driveItemVersion;
        }
    }
}
