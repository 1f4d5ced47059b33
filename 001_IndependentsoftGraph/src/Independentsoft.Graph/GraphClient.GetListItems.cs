/*
 * Sends GET requests for one item or for all items of a list and turns each JSON response into
 * ListItem objects. The public overloads fill in null for a missing resource id or query and pass
 * on to two private workers. Each worker checks the ids, builds the URL, sends it through
 * SendRequest, and hands any failed response to CheckAndThrowException. The collection worker
 * keeps following next-page links and gathers the items from every page into one list.
 */
using Independentsoft.Graph.Sites;
using Independentsoft.Json.Parser;
using System;
using System.Collections.Generic;
using System.IO;
using System.Net.Http;
using System.Threading.Tasks;

namespace Independentsoft.Graph
{
    public partial class GraphClient
    {
        #region Sites
        /// <summary>
        /// Passes null as the resource id, so the URL base comes from GetResourceUrl called with a
        /// null resource id.
        /// </summary>
        public async Task<ListItem> GetListItem(string siteId, string listId, string id, QueryOptions.Query query)
        {
            return await GetListItem(siteId, listId, id, null, query).ConfigureAwait(false);
        }

        public async Task<ListItem> GetListItem(string siteId, string listId, string id, ResourceId resourceId)
        {
            return await GetListItemInternal(siteId, listId, id, resourceId, null).ConfigureAwait(false);
        }

        public async Task<ListItem> GetListItem(string siteId, string listId, string id, ResourceId resourceId, QueryOptions.Query query)
        {
            return await GetListItemInternal(siteId, listId, id, resourceId, query).ConfigureAwait(false);
        }

        /// <summary>
        /// Returns null when the body parses to null, or when CheckAndThrowException returns
        /// without throwing for a failed status.
        /// </summary>
        private async Task<ListItem> GetListItemInternal(string siteId, string listId, string id, ResourceId resourceId, QueryOptions.Query query)
        {
            if (siteId == null)
            {
                throw new ArgumentNullException("siteId");
            }

            if (listId == null)
            {
                throw new ArgumentNullException("listId");
            }

            if (id == null)
            {
                throw new ArgumentNullException("id");
            }

            // The query text is added verbatim with no separator inserted here, and stays empty
            // when no query is given.
            string queryParameter = "";

            if (query != null)
            {
                queryParameter += query.ToString();
            }

            // The URL is the resource base, then "/lists/{listId}/items/{id}", then the query
            // text. For example, listId "L", id "7" and no query give base + "/lists/L/items/7".
            using (HttpRequestMessage request = new HttpRequestMessage(HttpMethod.Get, GetResourceUrl(resourceId, siteId) + "/lists/" + listId + "/items/" + id + queryParameter))
            {
                using (HttpResponseMessage response = await SendRequest(request).ConfigureAwait(false))
                {
                    if (response.IsSuccessStatusCode)
                    {
                        using (Stream responseStream = await response.Content.ReadAsStreamAsync().ConfigureAwait(false))
                        {
                            JsonParser parser = new JsonParser(new StreamReader(responseStream));
                            JsonObject jsonObject = (JsonObject)parser.Parse();

                            if (jsonObject != null)
                            {
                                return new ListItem(jsonObject);
                            }
                        }
                    }
                    else
                    {
                        // Builds the same URL again so the exception helper receives the address
                        // that failed.
                        await CheckAndThrowException(response, GetResourceUrl(resourceId, siteId) + "/lists/" + listId + "/items/" + id + queryParameter, null).ConfigureAwait(false);
                    }
                }
            }

            return null;
        }

        /// <summary>
        /// Both the resource id and the query are null, so the worker uses its fixed sites address.
        /// </summary>
        public async Task<IList<ListItem>> GetListItems(string siteId, string listId)
        {
            return await GetListItems(siteId, listId, null, null).ConfigureAwait(false);
        }

        public async Task<IList<ListItem>> GetListItems(string siteId, string listId, ResourceId resourceId)
        {
            return await GetListItemsInternal(siteId, listId, resourceId, null).ConfigureAwait(false);
        }

        public async Task<IList<ListItem>> GetListItems(string siteId, string listId, QueryOptions.Query query)
        {
            return await GetListItems(siteId, listId, null, query).ConfigureAwait(false);
        }

        public async Task<IList<ListItem>> GetListItems(string siteId, string listId, ResourceId resourceId, QueryOptions.Query query)
        {
            return await GetListItemsInternal(siteId, listId, resourceId, query).ConfigureAwait(false);
        }

        /// <summary>
        /// Returns every object entry from all pages, in page order. The list is empty if no page
        /// has a "value" array.
        /// </summary>
        private async Task<IList<ListItem>> GetListItemsInternal(string siteId, string listId, ResourceId resourceId, QueryOptions.Query query)
        {
            if (siteId == null)
            {
                throw new ArgumentNullException("siteId");
            }

            if (listId == null)
            {
                throw new ArgumentNullException("listId");
            }

            string queryParameter = "";

            if (query != null)
            {
                queryParameter += query.ToString();
            }

            // A null resource id selects the fixed v1.0 sites address instead of GetResourceUrl.
            string url = (resourceId == null) ? "https://graph.microsoft.com/v1.0/sites/" + siteId + "/lists/" + listId + "/items" + queryParameter : GetResourceUrl(resourceId, siteId) + "/lists/" + listId + "/items" + queryParameter;

            IList<ListItem> result = new List<ListItem>();

            // Runs once per page, and a null or empty url ends the loop.
            while (!string.IsNullOrEmpty(url))
            {
                string requestUrl = url;
                // Clearing url before the request means a page without a next link, or a body that
                // parses to null, ends the loop instead of sending the same request again.
                url = null;

                using (HttpRequestMessage request = new HttpRequestMessage(HttpMethod.Get, requestUrl))
                {
                    using (HttpResponseMessage response = await SendRequest(request).ConfigureAwait(false))
                    {
                        if (response.IsSuccessStatusCode)
                        {
                            using (Stream responseStream = await response.Content.ReadAsStreamAsync().ConfigureAwait(false))
                            {
                                JsonParser parser = new JsonParser(new StreamReader(responseStream));
                                JsonObject jsonObject = (JsonObject)parser.Parse();

                                if (jsonObject != null)
                                {
                                    JsonArray jsonArray = jsonObject.GetJsonArray("value");

                                    if (jsonArray != null)
                                    {
                                        foreach (JsonValue jsonValue in jsonArray)
                                        {
                                            // Entries in the array that are not JSON objects are
                                            // skipped.
                                            if (jsonValue.ValueType == JsonType.Object)
                                            {
                                                result.Add(new ListItem((JsonObject)jsonValue));
                                            }
                                        }
                                    }

                                    // The next link is used as given, without adding
                                    // queryParameter again. For example, a first page with 200
                                    // items and a link, then a second with 50 items and no link,
                                    // gives 250 items from two requests.
                                    url = jsonObject.GetStringValue("@odata.nextLink");
                                }
                            }
                        }
                        else
                        {
                            // Reports requestUrl because url has already been cleared for this
                            // iteration.
                            await CheckAndThrowException(response, requestUrl, null).ConfigureAwait(false);
                        }
                    }
                }
            }

            return result;
        }
        #endregion Sites
    }
}
