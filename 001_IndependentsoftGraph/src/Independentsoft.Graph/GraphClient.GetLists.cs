/*
 * Fetches a site's lists by building a request URL, sending a GET and turning the JSON "value"
 * array into Sites.List objects. Every public GetLists overload passes null for any missing
 * resource id or query and ends in RequestLists. When the status is not a success, OnRequestError
 * is awaited and, if control returns, an empty collection is returned.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using System.Threading.Tasks;
using Independentsoft.Json.Parser;

namespace Independentsoft.Graph
{
    public partial class GraphClient
    {
        public Task<IList<Sites.List>> GetLists(string siteId)
        {
            return GetLists(siteId, null, null);
        }

        public Task<IList<Sites.List>> GetLists(string siteId, QueryOptions.Query query)
        {
            return GetLists(siteId, null, query);
        }

        public Task<IList<Sites.List>> GetLists(string siteId, ResourceId resourceId)
        {
            return GetLists(siteId, resourceId, null);
        }

        public Task<IList<Sites.List>> GetLists(string siteId, ResourceId resourceId, QueryOptions.Query query)
        {
            return RequestLists(siteId, resourceId, query);
        }

        private async Task<IList<Sites.List>> RequestLists(string siteId, ResourceId resourceId, QueryOptions.Query query)
        {
            // The site URL comes from GetSiteUrl, which takes both the resource id and the site
            // id; "/lists" is appended to it.
            string requestUrl = GetSiteUrl(resourceId, siteId) + "/lists";

            if (query != null)
            {
                // The query's string form is appended after "/lists"; with no query the URL ends
                // at "/lists".
                requestUrl += query.ToString();
            }

            IList<Sites.List> lists = new List<Sites.List>();

            using (var requestMessage = new HttpRequestMessage(HttpMethod.Get, requestUrl))
            {
                using (HttpResponseMessage responseMessage = await SendAsync(requestMessage).ConfigureAwait(false))
                {
                    if (responseMessage.IsSuccessStatusCode)
                    {
                        using (Stream stream = await responseMessage.Content.ReadAsStreamAsync().ConfigureAwait(false))
                        {
                            // The cast assumes the parsed root is a JSON object; a null root skips
                            // the loop and yields an empty collection.
                            JsonObject rootLevelJsonObject = (JsonObject)new JsonParser(new StreamReader(stream)).Parse();

                            if (rootLevelJsonObject != null)
                            {
                                // Each element of the "value" array becomes one Sites.List, in
                                // array order.
                                foreach (JsonObject jsonObject in rootLevelJsonObject.GetArrayValues("value"))
                                {
                                    Sites.List list = new Sites.List(jsonObject);
                                    lists.Add(list);
                                }
                            }

                            return lists;
                        }
                    }
                    else
                    {
                        await OnRequestError(responseMessage, requestUrl, null).ConfigureAwait(false);
                    }
                }
            }

            // Only the error path reaches here, so the collection is still empty.
            return lists;
        }

        public async Task<Mails.MailFolder> GetMailFolder(StandardMailboxFolder standardFolder)
        {
            // Delegates with a newly constructed Users.UserId as the user argument.
            return await GetMailFolder(standardFolder, new Users.UserId()).ConfigureAwait(false);
        }
    }
}
