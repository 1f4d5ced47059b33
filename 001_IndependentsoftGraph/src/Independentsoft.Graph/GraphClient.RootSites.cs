/*
 * Gets the sites listed under the root site's "sites" path with one HTTP GET and returns them as a
 * list of Site objects. Both public overloads forward to the private method, which adds any query
 * options to the URI and sends the request through GetResponseAsync. On success it parses the body
 * and builds one Site from each item of the JSON "value" array. On a failure status the response
 * goes to HandleErrorAsync.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Threading.Tasks;
using Independentsoft.Json.Parser;
using Independentsoft.Json.Writer;

namespace Independentsoft.Graph
{
    public partial class GraphClient
    {
        public async Task<IList<Sites.Site>> GetRootSites()
        {
            return await GetRootSites(null).ConfigureAwait(false);
        }

        public async Task<IList<Sites.Site>> GetRootSites(QueryOptions.Query query)
        {
            return await GetRootSitesInternal(query).ConfigureAwait(false);
        }

        private async Task<IList<Sites.Site>> GetRootSitesInternal(QueryOptions.Query query)
        {
            // The path is joined directly onto GetSitesBaseUri() with no separator added.
            string requestUri = GetSitesBaseUri() + "root/sites";

            if (query != null)
            {
                // The query text is appended as is, with no '?' added here.
                requestUri += query.ToString();
            }

            // The list is created up front, so an error status or a null parse result returns an
            // empty list, not null, if HandleErrorAsync returns.
            IList<Sites.Site> sitesList = new List<Sites.Site>();

            using (HttpRequestMessage httpRequest = new HttpRequestMessage(HttpMethod.Get, requestUri))
            {
                using (HttpResponseMessage httpResponse = await GetResponseAsync(httpRequest).ConfigureAwait(false))
                {
                    if (httpResponse.IsSuccessStatusCode)
                    {
                        using (Stream stream = await httpResponse.Content.ReadAsStreamAsync().ConfigureAwait(false))
                        {
                            // The cast throws if the parsed root is not a JSON object.
                            JsonObject jsonNode = (JsonObject)new JsonParser(new StreamReader(stream)).Parse();

                            if (jsonNode != null)
                            {
                                // Only items of the "value" array are read, and each one must be a
                                // JSON object for the cast to succeed.
                                foreach (JsonValue value in jsonNode.GetArrayValues("value"))
                                {
                                    Sites.Site site = new Sites.Site((JsonObject)value);
                                    sitesList.Add(site);
                                }
                            }
                        }
                    }
                    else
                    {
                        await HandleErrorAsync(httpResponse, requestUri, null).ConfigureAwait(false);
                    }
                }
            }

            return sitesList;
        }
    }
}
