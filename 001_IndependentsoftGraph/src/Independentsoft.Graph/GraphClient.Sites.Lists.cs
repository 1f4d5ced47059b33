/*
 * Creates a list on a site by POSTing the List's create-JSON to the site URL plus "/lists" and
 * building a List from the parsed response. The public method passes the ResourceId and webUrl to
 * a private worker, which validates the arguments, sends the request and parses the reply. On
 * failure, OnRequestError gets the URL and body, and the result is null when nothing is parsed.
 */
using System;
using System.IO;
using System.Threading.Tasks;
using System.Collections.Generic;
using System.Net.Http;
using Independentsoft.Graph.Sites;
using Independentsoft.Json;
using Independentsoft.Json.Parser;
using Independentsoft.Graph.Users;

namespace Independentsoft.Graph
{
    public partial class GraphClient
    {
        public async Task<List> CreateSiteList(ResourceId resourceId, string webUrl, List list)
        {
            return await CreateSiteListInternal(list, webUrl, resourceId).ConfigureAwait(false);
        }

        private async Task<List> CreateSiteListInternal(List list, string webUrl, ResourceId resourceId)
        {
            // webUrl is checked before list, so when both are null the exception names webUrl.
            if (webUrl == null)
            {
                throw new ArgumentNullException(nameof(webUrl));
            }

            if (list == null)
            {
                throw new ArgumentNullException(nameof(list));
            }

            string url = GetSiteUrl(resourceId, webUrl) + "/lists";
            string content = list.ToCreateJson();

            // This is returned as null unless the response succeeds and parses to a non-null
            // object.
            List createdList = null;

            using (HttpRequestMessage request = new HttpRequestMessage(HttpMethod.Post, url))
            {
                request.Content = new StringContent(content, RequestEncoding, "application/json");

                using (HttpResponseMessage response = await SendAsync(request).ConfigureAwait(false))
                {
                    if (response.IsSuccessStatusCode)
                    {
                        using (Stream stream = await response.Content.ReadAsStreamAsync().ConfigureAwait(false))
                        {
                            JsonObject jsonObject = (JsonObject)new JsonParser(new StreamReader(stream)).Parse();

                            if (jsonObject != null)
                            {
                                createdList = new List(jsonObject);
                            }
                        }
                    }
                    else
                    {
                        await OnRequestError(response, url, content).ConfigureAwait(false);
                    }
                }
            }

            return createdList;
        }
    }
}
