/*
 * Lists the drives of the signed-in user by sending one GET to the /me/drives path under the
 * service root and mapping each object of the response's value array to a Drive. A failed status
 * goes to OnRequestError, and an unsuccessful or null body yields an empty list.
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
        public async Task<IList<Drive>> GetMyDrives()
        {
            return await GetMyDrivesInternal().ConfigureAwait(false);
        }

        private async Task<IList<Drive>> GetMyDrivesInternal()
        {
            string url = _serviceRootUrl + "/me/drives";

            IList<Drive> resources = new List<Drive>();

            // Only this one response is read, and an @odata.nextLink in it is not followed, unlike
            // the paged event query.
            using (HttpRequestMessage message = new HttpRequestMessage(HttpMethod.Get, url))
            {
                using (HttpResponseMessage response = await SendAsync(message).ConfigureAwait(false))
                {
                    if (response.IsSuccessStatusCode)
                    {
                        using (System.IO.Stream responseStream = await response.Content.ReadAsStreamAsync().ConfigureAwait(false))
                        {
                            Json.Parser.JsonObject responseObject = (Json.Parser.JsonObject)new Json.Parser.JsonParser(new System.IO.StreamReader(responseStream)).Parse();
                            if (responseObject != null)
                            {
                                foreach (Json.Parser.JsonObject item in responseObject.GetArrayValues("value"))
                                {
                                    Drive resource = new Drive(item);
                                    resources.Add(resource);
                                }
                            }
                        }
                    }
                    else
                    {
                        await OnRequestError(response, url, null).ConfigureAwait(false);
                    }
                }
            }

            // The list is empty when the request fails and OnRequestError returns, or when the
            // body parses to null.
            return resources;
        }
    }
}
