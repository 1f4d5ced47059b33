/*
 * Adds drive-item operations to GraphClient: reading one item, listing a folder's children,
 * searching, reaching standard folders, and listing followed, recent and shared items. Each public
 * overload passes its arguments, with null for any it lacks, to a private async worker. The worker
 * builds a relative path, optionally puts a ResourceId path in front of it, joins it to
 * _serviceRootUrl and sends a request through SendAsync. A non-success status goes to
 * OnRequestError before the body is read. The JSON body is parsed and wrapped in DriveItem, in a
 * response object, or in a list built from its "value" array.
 */
using System;
using System.Net.Http;
using System.Collections;
using System.Threading.Tasks;
using System.Net.Http.Headers;
using System.Collections.Generic;
using Independentsoft.Graph.Files;
using Independentsoft.Graph.QueryOptions;
using Independentsoft.Json.Parser;

namespace Independentsoft.Graph
{
    public partial class GraphClient
    {        
		
		
        #region Drive Items

        /// <summary>
        /// Sends DELETE for one item. Leading slashes are trimmed from ResourceId.Path so the URL
        /// gets exactly one slash after the root. For example, Path "/users/u1" and itemId "42"
        /// give _serviceRootUrl + "/users/u1/drive/items/42".
        /// </summary>
        private async Task DeleteDriveItemAsync(string itemId, ResourceId resourceId)
        {
            string path = "drive/items/" + itemId;

            // A null resourceId leaves the path relative to the service root, which targets the
            // default "drive".
            if (resourceId != null)
            {
                path = resourceId.Path.TrimStart('/') + "/drive/items/" + itemId;
            }

            string url = _serviceRootUrl + "/" + path;
            HttpResponseMessage response = await SendAsync(new HttpRequestMessage(HttpMethod.Delete, url));
            if (!response.IsSuccessStatusCode)
            {
                await OnRequestError(response, url, null);
            }
        }
		
        /// <summary>
        /// Single-argument form; it reads from the default drive by passing a null ResourceId.
        /// </summary>
        public async Task<DriveItem> GetDriveItem(string itemId)
        {
            return await GetDriveItem(itemId, null);
        }

        public async Task<DriveItem> GetDriveItem(string itemId, ResourceId resourceId)
        {
            return await GetDriveItemAsync(itemId, resourceId);
        }

        /// <summary>
        /// Builds the path the same way as the delete method, but with GET, and returns the parsed
        /// item.
        /// </summary>
        private async Task<DriveItem> GetDriveItemAsync(string itemId, ResourceId resourceId)
        {
            string path = "drive/items/" + itemId;

            if (resourceId != null)
            {
                path = resourceId.Path.TrimStart('/') + "/drive/items/" + itemId;
            }

            string url = _serviceRootUrl + "/" + path;
            HttpResponseMessage response = await SendAsync(new HttpRequestMessage(HttpMethod.Get, url));
            if (!response.IsSuccessStatusCode)
            {
                await OnRequestError(response, url, null);
            }
            // The body is read only after the status check, so OnRequestError handles the failed
            // response first.
            string content = await response.Content.ReadAsStringAsync();

            // The cast expects the top-level JSON to be an object; any other value throws
            // InvalidCastException.
            return new DriveItem((JsonObject)new JsonParser(content).Parse());
        }

        /// <summary>
        /// Every GetDriveItems overload that returns GetDriveItemsResponse goes to one worker, with
        /// null for each omitted item id, resource or query.
        /// </summary>
        public async Task<GetDriveItemsResponse> GetDriveItems()
        {
            return await GetDriveItemsAsync(null, null, null);
        }

        public async Task<GetDriveItemsResponse> GetDriveItems(string itemId)
        {
            return await GetDriveItemsAsync(itemId, null, null);
        }

        public async Task<GetDriveItemsResponse> GetDriveItems(ResourceId resourceId)
        {
            return await GetDriveItemsAsync(null, resourceId, null);
        }

        public async Task<GetDriveItemsResponse> GetDriveItems(Query query)
        {
            return await GetDriveItemsAsync(null, null, query);
        }

        public async Task<GetDriveItemsResponse> GetDriveItems(string itemId, Query query)
        {
            return await GetDriveItemsAsync(itemId, null, query);
        }

        public async Task<GetDriveItemsResponse> GetDriveItems(ResourceId resourceId, Query query)
        {
            return await GetDriveItemsAsync(null, resourceId, query);
        }

        public async Task<GetDriveItemsResponse> GetDriveItems(string itemId, ResourceId resourceId)
        {
            return await GetDriveItemsAsync(itemId, resourceId, null);
        }

        public async Task<GetDriveItemsResponse> GetDriveItems(string itemId, ResourceId resourceId, Query query)
        {
            return await GetDriveItemsAsync(itemId, resourceId, query);
        }

        /// <summary>
        /// With a null itemId the root folder's children are listed; otherwise the children of that
        /// item are listed. For example, itemId "A1" with ResourceId Path "/groups/g" gives
        /// "groups/g/drive/items/A1/children".
        /// </summary>
        private async Task<GetDriveItemsResponse> GetDriveItemsAsync(string itemId, ResourceId resourceId, Query query)
        {
            string path = itemId != null ? "drive/items/" + itemId + "/children" : "drive/root/children";

            if (resourceId != null)
            {
                path = resourceId.Path.TrimStart('/') + "/" + path;
            }

            // Query.ToString() is appended directly, with no separator added here, so its text
            // must begin the query string itself.
            string url = _serviceRootUrl + "/" + path + (query != null ? query.ToString() : "");
            HttpResponseMessage response = await SendAsync(new HttpRequestMessage(HttpMethod.Get, url));
            if (!response.IsSuccessStatusCode)
            {
                await OnRequestError(response, url, null);
            }
            string content = await response.Content.ReadAsStringAsync();

            return new GetDriveItemsResponse((JsonObject)new JsonParser(content).Parse());
        }
		
        public async Task<SearchDriveItemsResponse> SearchDriveItems(string searchText)
        {
            return await SearchDriveItemsAsync(searchText, null, null);
        }

        public async Task<SearchDriveItemsResponse> SearchDriveItems(string searchText, Query query)
        {
            return await SearchDriveItemsAsync(searchText, query, null);
        }

        /// <summary>
        /// Unlike its siblings, this overload goes through the public three-argument overload with
        /// a null query, which reaches the same worker.
        /// </summary>
        public async Task<SearchDriveItemsResponse> SearchDriveItems(string searchText, ResourceId resourceId)
        {
            return await SearchDriveItems(searchText, null, resourceId);
        }

        public async Task<SearchDriveItemsResponse> SearchDriveItems(string searchText, Query query, ResourceId resourceId)
        {
            return await SearchDriveItemsAsync(searchText, query, resourceId);
        }

        /// <summary>
        /// Runs the search on the default drive, or on the drive under resourceId when one is
        /// given.
        /// </summary>
        private async Task<SearchDriveItemsResponse> SearchDriveItemsAsync(string searchText, Query query, ResourceId resourceId)
        {
            // A fresh Query is made when none is given, so the null test when the URL is built is
            // always true by then.
            if (query == null)
            {
                query = new Query();
            }

            // Overwrites any Search already on a query the caller passed in, so the caller's own
            // object is changed.
            query.Search = new Search(searchText);

            string path = "drive/search";

            if (resourceId != null)
            {
                path = resourceId.Path.TrimStart('/') + "/drive/search";
            }

            string url = _serviceRootUrl + "/" + path + (query != null ? query.ToString() : "");
            HttpResponseMessage response = await SendAsync(new HttpRequestMessage(HttpMethod.Get, url));
            if (!response.IsSuccessStatusCode)
            {
                await OnRequestError(response, url, null);
            }
            string content = await response.Content.ReadAsStringAsync();

            return new SearchDriveItemsResponse((JsonObject)new JsonParser(content).Parse());
        }

        public async Task<DriveItem> GetStandardDriveFolder(StandardDriveFolder standardDriveFolder)
        {
            return await GetStandardDriveFolderAsync(standardDriveFolder);
        }

        /// <summary>
        /// The lowercased name of the enum member is the last path segment under "drive/special".
        /// It always targets the default drive, because this method takes no ResourceId.
        /// </summary>
        private async Task<DriveItem> GetStandardDriveFolderAsync(StandardDriveFolder standardDriveFolder)
        {
            string url = _serviceRootUrl + "/drive/special/" + standardDriveFolder.ToString().ToLower();
            HttpResponseMessage response = await SendAsync(new HttpRequestMessage(HttpMethod.Get, url));
            if (!response.IsSuccessStatusCode)
            {
                await OnRequestError(response, url, null);
            }
            string content = await response.Content.ReadAsStringAsync();

            return new DriveItem((JsonObject)new JsonParser(content).Parse());
        }

        /// <summary>
        /// Unlike the other GetDriveItems overloads, these two return a plain list and not a
        /// response wrapper.
        /// </summary>
        public async Task<IList<DriveItem>> GetDriveItems(StandardDriveFolder standardDriveFolder)
        {
            return await GetDriveItems(standardDriveFolder, null);
        }

        public async Task<IList<DriveItem>> GetDriveItems(StandardDriveFolder standardDriveFolder, Query query)
        {
            return await GetStandardDriveFolderItemsAsync(standardDriveFolder, query);
        }

        /// <summary>
        /// Lists the children of a standard folder. Only the elements of the response's "value"
        /// array are returned; any other top-level fields are dropped.
        /// </summary>
        private async Task<IList<DriveItem>> GetStandardDriveFolderItemsAsync(StandardDriveFolder standardDriveFolder, Query query)
        {
            string path = "drive/special/" + standardDriveFolder.ToString().ToLower() + "/children";

            string url = _serviceRootUrl + "/" + path + (query != null ? query.ToString() : "");
            HttpResponseMessage response = await SendAsync(new HttpRequestMessage(HttpMethod.Get, url));
            if (!response.IsSuccessStatusCode)
            {
                await OnRequestError(response, url, null);
            }
            string content = await response.Content.ReadAsStringAsync();

            // Collects the folder's children.
            List<DriveItem> followedItems = new List<DriveItem>();

            JsonObject jsonObject = (JsonObject)new JsonParser(content).Parse();
            IList<JsonValue> jsonArray = jsonObject.GetArrayValues("value");

            // A null array gives an empty list, not null.
            if (jsonArray != null)
            {
                // Each array element is cast to JsonObject; an element that is not an object
                // throws InvalidCastException.
                foreach (JsonObject item in jsonArray)
                {
                    followedItems.Add(new DriveItem(item));
                }
            }

            return followedItems;
        }

        public async Task<IList<DriveItem>> GetFollowedDriveItems()
        {
            return await GetFollowedDriveItemsAsync();
        }

        /// <summary>
        /// Returns the items listed under the fixed "/me/drive/following" path and takes no
        /// ResourceId, so only the caller's own drive is used.
        /// </summary>
        private async Task<IList<DriveItem>> GetFollowedDriveItemsAsync()
        {
            string url = _serviceRootUrl + "/me/drive/following";
            HttpResponseMessage response = await SendAsync(new HttpRequestMessage(HttpMethod.Get, url));
            if (!response.IsSuccessStatusCode)
            {
                await OnRequestError(response, url, null);
            }
            string content = await response.Content.ReadAsStringAsync();

            // Filled from the "value" array in the same way as the standard-folder listing.
            List<DriveItem> followedItems = new List<DriveItem>();

            JsonObject jsonObject = (JsonObject)new JsonParser(content).Parse();
            IList<JsonValue> jsonArray = jsonObject.GetArrayValues("value");

            // When the array is null the method returns an empty list.
            if (jsonArray != null)
            {
                foreach (JsonObject item in jsonArray)
                {
                    followedItems.Add(new DriveItem(item));
                }
            }

            return followedItems;
        }

        public async Task<IList<DriveItem>> GetRecentDriveItems()
        {
            return await GetRecentDriveItemsAsync();
        }

        /// <summary>
        /// Same flow as the followed-items method, but on the "/me/drive/recent" path.
        /// </summary>
        private async Task<IList<DriveItem>> GetRecentDriveItemsAsync()
        {
            string url = _serviceRootUrl + "/me/drive/recent";
            HttpResponseMessage response = await SendAsync(new HttpRequestMessage(HttpMethod.Get, url));
            if (!response.IsSuccessStatusCode)
            {
                await OnRequestError(response, url, null);
            }
            string content = await response.Content.ReadAsStringAsync();

            // Each element of "value" becomes a DriveItem, and their order is kept.
            List<DriveItem> recentItems = new List<DriveItem>();

            JsonObject jsonObject = (JsonObject)new JsonParser(content).Parse();
            IList<JsonValue> jsonArray = jsonObject.GetArrayValues("value");

            // A null array gives an empty list.
            if (jsonArray != null)
            {
                foreach (JsonObject item in jsonArray)
                {
                    recentItems.Add(new DriveItem(item));
                }
            }

            return recentItems;
        }

        public async Task<IList<DriveItem>> GetSharedDriveItems()
        {
            return await GetSharedDriveItemsAsync();
        }

        /// <summary>
        /// Same flow again, on the "/me/drive/sharedWithMe" path, and the results are returned as
        /// DriveItem objects.
        /// </summary>
        private async Task<IList<DriveItem>> GetSharedDriveItemsAsync()
        {
            string url = _serviceRootUrl + "/me/drive/sharedWithMe";
            HttpResponseMessage response = await SendAsync(new HttpRequestMessage(HttpMethod.Get, url));
            if (!response.IsSuccessStatusCode)
            {
                await OnRequestError(response, url, null);
            }
            string content = await response.Content.ReadAsStringAsync();

            // Filled from the "value" array; other top-level fields of the response are not kept.
            List<DriveItem> sharedItems = new List<DriveItem>();

            JsonObject jsonObject = (JsonObject)new JsonParser(content).Parse();
            IList<JsonValue> jsonArray = jsonObject.GetArrayValues("value");

            // A null array gives an empty list.
            if (jsonArray != null)
            {
                foreach (JsonObject item in jsonArray)
                {
                    sharedItems.Add(new DriveItem(item));
                }
            }

            return sharedItems;
        }
		
		#endregion
    }
}
