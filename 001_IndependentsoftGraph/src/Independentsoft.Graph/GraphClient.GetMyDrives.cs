/*
 * Lists the drives under the "/me" path. GetMyDrives awaits GetMyDrivesInternal, which sends one
 * GET to the service root plus "/me/drives" through SendAsync. It then wraps each element of the
 * response's "value" array in a DriveItem.
 */
using Independentsoft.Graph.Files;
using Independentsoft.Graph.Sites;
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Threading.Tasks;

namespace Independentsoft.Graph
{
    public partial class GraphClient
    {
        public async Task<IList<DriveItem>> GetMyDrives()
        {
            return await GetMyDrivesInternal().ConfigureAwait(false);
        }

        private async Task<IList<DriveItem>> GetMyDrivesInternal()
        {
            // No query options are taken, so the URL is always this fixed path under
            // _serviceRootUrl.
            string url = _serviceRootUrl + "/me/drives";

            IList<DriveItem> resources = new List<DriveItem>();

            using (HttpRequestMessage message = new HttpRequestMessage(HttpMethod.Get, url))
            {
                using (HttpResponseMessage response = await SendAsync(message).ConfigureAwait(false))
                {
                    if (response.IsSuccessStatusCode)
                    {
                        using (System.IO.Stream responseStream = await response.Content.ReadAsStreamAsync().ConfigureAwait(false))
                        {
                            // The parsed root is cast to JsonObject; a null result skips the loop
                            // and the list stays empty.
                            Json.Parser.JsonObject responseObject = (Json.Parser.JsonObject)new Json.Parser.JsonParser(new System.IO.StreamReader(responseStream)).Parse();
                            if (responseObject != null)
                            {
                                foreach (Json.Parser.JsonObject item in responseObject.GetArrayValues("value"))
                                {
                                    DriveItem resource = new DriveItem(item);
                                    resources.Add(resource);
                                }
                            }
                        }
                    }
                    else
                    {
                        // On a non-success status the response and URL go to OnRequestError; if it
                        // returns, the caller gets an empty list.
                        await OnRequestError(response, url, null).ConfigureAwait(false);
                    }
                }
            }

            return resources;
        }
    }
}
