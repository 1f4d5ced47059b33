/*
 * Fetches the children of a drive item with an HTTP GET and wraps the parsed JSON reply in a
 * GetDriveItemsResponse. Four overloads fill in null for the resource id or query, or "root" for
 * the path, and forward to the three-argument overload, which builds the URL, sends the request
 * and parses the result. The standard-folder overloads instead delegate to
 * GetStandardFolderDriveItems and return a plain list.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Threading.Tasks;
using Independentsoft.Graph.Files;
using Independentsoft.Json.Parser;

namespace Independentsoft.Graph
{
    public partial class GraphClient
    {
        public async Task<GetDriveItemsResponse> GetDriveItems(string url, QueryOptions.Query query)
        {
            return await GetDriveItems(url, null, query).ConfigureAwait(false);
        }

        public async Task<GetDriveItemsResponse> GetDriveItems(string url, ResourceId resourceId)
        {
            return await GetDriveItems(url, resourceId, null).ConfigureAwait(false);
        }

        public async Task<GetDriveItemsResponse> GetDriveItems(ResourceId resourceId, QueryOptions.Query query)
        {
            return await GetDriveItems("root", resourceId, query).ConfigureAwait(false);
        }

        public async Task<GetDriveItemsResponse> GetDriveItems(QueryOptions.Query query)
        {
            return await GetDriveItems("root", null, query).ConfigureAwait(false);
        }

        public async Task<GetDriveItemsResponse> GetDriveItems(string url, ResourceId resourceId, QueryOptions.Query query)
        {
            // A url is required even when a resourceId is given, so a null url throws before any
            // request is sent.
            if (url == null)
            {
                throw new ArgumentNullException(nameof(url));
            }

            string fullUrl = null;

            if(url.IndexOf("http", StringComparison.OrdinalIgnoreCase) == 0)
            {
                fullUrl = url;
            }            
            else
            {
                // For a path such as "root", "/children" is appended to the URL that
                // GetFunctionUrl builds, then the query string if one is given.
                fullUrl = $"{GetFunctionUrl(resourceId, url)}/children";

                if (query != null)
                {
                    fullUrl += query.ToString();
                }
            }

            GetDriveItemsResponse driveItemsResponse = null;

            using (HttpRequestMessage message = new HttpRequestMessage(HttpMethod.Get, fullUrl))
            {
                using (HttpResponseMessage response = await SendAsync(message).ConfigureAwait(false))
                {
                    if (response.IsSuccessStatusCode)
                    {
                        using (Stream stream = await response.Content.ReadAsStreamAsync().ConfigureAwait(false))
                        {
                            // The cast requires the top-level JSON value to be an object.
                            JsonObject responseObject = (JsonObject)new JsonParser(new StreamReader(stream)).Parse();

                            if (responseObject != null)
                            {
                                driveItemsResponse = new GetDriveItemsResponse(responseObject);
                            }
                        }
                    }
                    else
                    {
                        // If CheckRestException returns without throwing, driveItemsResponse stays
                        // null and null is returned.
                        await CheckRestException(response, fullUrl, null).ConfigureAwait(false);
                    }
                }
            }

            return driveItemsResponse;
        }

        public async Task<IList<DriveItem>> GetDriveItems(StandardDriveFolder folder)
        {
            return await GetDriveItems(folder, null).ConfigureAwait(false);
        }

        public async Task<IList<DriveItem>> GetDriveItems(StandardDriveFolder folder, QueryOptions.Query query)
        {
            return await GetStandardFolderDriveItems(folder, query).ConfigureAwait(false);
        }
    }
}
