/*
 * Lists drive items and reads the versions of one drive item with HTTP GET requests. Each request
 * URL starts from GetDrivesUri with an optional ResourceId and is sent through SendRequestAsync.
 * On a success status, the body is parsed with the JSON parser and turned into Files model
 * objects; list results are built from the "value" array. On any other status, the response is
 * handed to CheckResponseAsync. The shorter overloads fill in "default" as the drive alias and
 * null for the resource id and query, then forward to a longer overload.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net.Http;
using Independentsoft.Graph.Files;

namespace Independentsoft.Graph
{
    /// <summary>
    /// Represents the Microsoft Graph client.
    /// </summary>
    public partial class GraphClient
    {
        /// <summary>
        /// Uses the "default" drive alias, no resource id and no query.
        /// </summary>
        public async System.Threading.Tasks.Task<Independentsoft.Graph.Files.GetDriveItemsResponse> GetDriveItems()
        {
            return await GetDriveItems("default", null, null).ConfigureAwait(false);
        }

        public async System.Threading.Tasks.Task<Independentsoft.Graph.Files.GetDriveItemsResponse> GetDriveItems(ResourceId resourceId)
        {
            return await GetDriveItems("default", resourceId, null).ConfigureAwait(false);
        }

        public async System.Threading.Tasks.Task<Independentsoft.Graph.Files.GetDriveItemsResponse> GetDriveItems(string driveAlias)
        {
            return await GetDriveItems(driveAlias, null, null).ConfigureAwait(false);
        }

        /// <summary>
        /// Forwards with a null ResourceId, so the URL is built the same way as with an explicit
        /// null.
        /// </summary>
        public async System.Threading.Tasks.Task<IList<Independentsoft.Graph.Files.DriveItemVersion>> GetDriveItemVersions(string itemId)
        {
            return await GetDriveItemVersions(itemId, null).ConfigureAwait(false);
        }

        public async System.Threading.Tasks.Task<IList<Independentsoft.Graph.Files.DriveItemVersion>> GetDriveItemVersions(string itemId, ResourceId resourceId)
        {
            // Only itemId is checked here, before any URL is built or request sent.
            if (itemId == null)
            {
                throw new ArgumentNullException(nameof(itemId));
            }

            // The versions path is the item's drive URI with "/versions" appended, so the URL
            // depends entirely on what GetDrivesUri returns for this resource id and item id.
            string url = GetDrivesUri(resourceId, itemId) + "/versions";

            // The list is created before the request, so the caller gets an empty list rather than
            // null when the status is not a success and CheckResponseAsync returns, or when
            // parsing yields null.
            List<Independentsoft.Graph.Files.DriveItemVersion> driveItemVersions = new List<Independentsoft.Graph.Files.DriveItemVersion>();

            using (HttpRequestMessage request = new HttpRequestMessage(HttpMethod.Get, url))
            {
                using (HttpResponseMessage response = await SendRequestAsync(request).ConfigureAwait(false))
                {
                    if (response.IsSuccessStatusCode)
                    {
                        using (Stream stream = await response.Content.ReadAsStreamAsync().ConfigureAwait(false))
                        {
                            // The parse result is cast to JsonObject, so a body whose top level is
                            // not an object ends in an InvalidCastException rather than an empty
                            // list.
                            Json.Parser.JsonObject jsonObject = (Json.Parser.JsonObject)new Json.Parser.JsonParser(new StreamReader(stream)).Parse();

                            if (jsonObject != null)
                            {
                                // Each element of "value" is cast to JsonObject and becomes one
                                // DriveItemVersion, added in the order the array lists them.
                                foreach (Json.Parser.JsonObject item in jsonObject.GetArrayValues("value"))
                                {
                                    Independentsoft.Graph.Files.DriveItemVersion driveItemVersion = new Independentsoft.Graph.Files.DriveItemVersion(item);
                                    driveItemVersions.Add(driveItemVersion);
                                }
                            }
                        }
                    }
                    else
                    {
                        // Nothing is added on this path, so if CheckResponseAsync returns without
                        // throwing, the empty list is returned.
                        await CheckResponseAsync(response, url, null).ConfigureAwait(false);
                    }
                }
            }

            return driveItemVersions;
        }

        /// <summary>
        /// Get a drive item version.
        /// </summary>
        /// <param name="itemId">item id</param>
        /// <param name="id">version id</param>
        /// <returns>Drive item version</returns>
        public async System.Threading.Tasks.Task<DriveItemVersion> GetDriveItemVersion(string itemId, string id)
        {
            return await GetDriveItemVersion(itemId, id, null).ConfigureAwait(false);
        }

        /// <summary>
        /// Get a drive item version.
        /// </summary>
        /// <param name="itemId">item id</param>
        /// <param name="id">version id</param>
        /// <param name="resourceId">resource id</param>
        /// <returns>Drive item version</returns>
        public async System.Threading.Tasks.Task<Independentsoft.Graph.Files.DriveItemVersion> GetDriveItemVersion(string itemId, string id, ResourceId resourceId)
        {
            // id is checked before itemId, so when both are null the exception names id.
            if (id == null)
            {
                throw new ArgumentNullException(nameof(id));
            }

            if (itemId == null)
            {
                throw new ArgumentNullException(nameof(itemId));
            }

            // The version id is appended as given, without escaping; for example, an item URI U
            // and id "3" give U + "/versions/3".
            string url = GetDrivesUri(resourceId, itemId) + "/versions/" + id;

            // Stays null unless the status is a success and the parsed body is an object.
            Independentsoft.Graph.Files.DriveItemVersion driveItemVersion = null;

            using (HttpRequestMessage request = new HttpRequestMessage(HttpMethod.Get, url))
            {
                using (HttpResponseMessage response = await SendRequestAsync(request).ConfigureAwait(false))
                {
                    if (response.IsSuccessStatusCode)
                    {
                        using (Stream stream = await response.Content.ReadAsStreamAsync().ConfigureAwait(false))
                        {
                            Json.Parser.JsonObject jsonObject = (Json.Parser.JsonObject)new Json.Parser.JsonParser(new StreamReader(stream)).Parse();

                            if (jsonObject != null)
                            {
                                // The whole parsed object is the version, unlike the list call,
                                // which reads elements of "value".
                                driveItemVersion = new Independentsoft.Graph.Files.DriveItemVersion(jsonObject);
                            }
                        }
                    }
                    else
                    {
                        await CheckResponseAsync(response, url, null).ConfigureAwait(false);
                    }
                }
            }

            return driveItemVersion;
        }

        public async System.Threading.Tasks.Task<Independentsoft.Graph.Files.GetDriveItemsResponse> GetDriveItems(string driveAlias, ResourceId resourceId)
        {
            // Forwards with no query, so no URL parameters are added and the collection's Query is
            // left unset.
            return await GetDriveItems(driveAlias, resourceId, (Independentsoft.Graph.QueryOptions.Query)null).ConfigureAwait(false);
        }

        public async System.Threading.Tasks.Task<Independentsoft.Graph.Files.GetDriveItemsResponse> GetDriveItems(string driveAlias, ResourceId resourceId, Independentsoft.Graph.QueryOptions.Query query)
        {
            // driveAlias takes the place that itemId takes in the version methods and is not
            // checked for null here.
            string url = GetDrivesUri(resourceId, driveAlias);

            if (query != null)
            {
                // The query's parameters are added to the URL before the request is built, so they
                // are part of the request that is sent.
                url = query.AddUrlParameters(url);
            }

            Independentsoft.Graph.Files.DriveItemCollection collection = new Independentsoft.Graph.Files.DriveItemCollection();
            if (query != null)
            {
                // The query is also stored on the returned collection, so the result carries the
                // options it was fetched with.
                collection.Query = query;
            }

            using (HttpRequestMessage request = new HttpRequestMessage(HttpMethod.Get, url))
            {
                using (HttpResponseMessage response = await SendRequestAsync(request).ConfigureAwait(false))
                {
                    if (response.IsSuccessStatusCode)
                    {
                        using (Stream stream = await response.Content.ReadAsStreamAsync().ConfigureAwait(false))
                        {
                            Json.Parser.JsonObject jsonObject = (Json.Parser.JsonObject)new Json.Parser.JsonParser(new StreamReader(stream)).Parse();

                            if (jsonObject != null)
                            {

                                foreach (Json.Parser.JsonObject item in jsonObject.GetArrayValues("value"))
                                {
                                    // Unlike versions, each drive item also receives the
                                    // resourceId that was used for the request.
                                    Independentsoft.Graph.Files.DriveItem driveItem = new Independentsoft.Graph.Files.DriveItem(item, resourceId);
                                    collection.Add(driveItem);
                                }
                            }
                        }
                    }
                    else
                    {
                        // No items are added on this path, so if CheckResponseAsync returns
                        // without throwing, the collection comes back empty.
                        await CheckResponseAsync(response, url, null).ConfigureAwait(false);
                    }
                }
            }

            // The collection is cast to the response type, so it is returned even when no items
            // were added.
            return (Independentsoft.Graph.Files.GetDriveItemsResponse)collection;
        }
    }
}
