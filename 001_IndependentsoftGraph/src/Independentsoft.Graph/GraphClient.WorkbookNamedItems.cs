/*
 * Fetches a workbook's comments and its named items with HTTP GET requests, and turns each element
 * of the JSON response's "value" array into a model object. Both requests build their URL from
 * GetAddFileBaseRequestUrl plus a fixed suffix and send it through SendAsync. Any non-success
 * response goes to CreateAndThrowExceptionAsync. The four public GetWorkbookNamedItems overloads
 * pass null for a missing drive or query, and each ends in RequestWorkbookNamedItems.
 */
using System;
using System.IO;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Collections.Generic;
using System.Threading.Tasks;
using Independentsoft.Json.Parser;
using Independentsoft.Graph.Workbooks;

namespace Independentsoft.Graph
{
    public partial class GraphClient
    {
        public async Task<IList<Comment>> GetWorkbookComments(string itemId, ResourceId driveId)
        {
            // Only itemId is checked before the URL is built; driveId goes to
            // GetAddFileBaseRequestUrl as given, including null.
            if (itemId == null)
            {
                throw new ArgumentNullException("itemId");
            }

            string requestUrl = GetAddFileBaseRequestUrl(driveId, itemId) + "/comments";

            // The list is created before the request, so a success response that parses to null
            // gives an empty list rather than null.
            IList<Comment> comments = new List<Comment>();

            using (HttpRequestMessage request = new HttpRequestMessage(HttpMethod.Get, requestUrl))
            {
                using (HttpResponseMessage response = await SendAsync(request).ConfigureAwait(false))
                {
                    if (response.IsSuccessStatusCode)
                    {
                        using (Stream stream = await response.Content.ReadAsStreamAsync().ConfigureAwait(false))
                        {
                                                        // The parsed root is cast to JsonObject, so a
                                                        // response whose root is not a JSON object makes
                                                        // this cast throw.
                                                        Independentsoft.Json.Parser.JsonObject jsonObject = (Independentsoft.Json.Parser.JsonObject)new JsonParser(new StreamReader(stream)).Parse();

                            if (jsonObject != null)
                            {
                                // Each element of "value" becomes one Comment, and the list keeps
                                // the array's order.
                                foreach (JsonValue jsonValue in jsonObject.GetArrayValues("value"))
                                {
                                    Comment comment = new Comment((Independentsoft.Json.Parser.JsonObject)jsonValue);
                                    comments.Add(comment);
                                }
                            }
                        }
                    }
                    else
                    {
                        // If CreateAndThrowExceptionAsync returns without throwing, the method
                        // goes on and returns the empty list.
                        await CreateAndThrowExceptionAsync(response, requestUrl, null).ConfigureAwait(false);
                    }
                }
            }

            return comments;
        }

        /// <summary>
        /// Both drive and query are null here.
        /// </summary>
        public async Task<IList<NamedItem>> GetWorkbookNamedItems(string itemId)
        {
            return await GetWorkbookNamedItems(itemId, null, null).ConfigureAwait(false);
        }

        public async Task<IList<NamedItem>> GetWorkbookNamedItems(string itemId, ResourceId driveId)
        {
            return await GetWorkbookNamedItems(itemId, driveId, null).ConfigureAwait(false);
        }

        /// <summary>
        /// The null driveId is passed on to GetAddFileBaseRequestUrl unchanged.
        /// </summary>
        public async Task<IList<NamedItem>> GetWorkbookNamedItems(string itemId, Independentsoft.Graph.QueryOptions.Query query)
        {
            return await GetWorkbookNamedItems(itemId, null, query).ConfigureAwait(false);
        }

        public async Task<IList<NamedItem>> GetWorkbookNamedItems(string itemId, ResourceId driveId, Independentsoft.Graph.QueryOptions.Query query)
        {
            return await RequestWorkbookNamedItems(itemId, driveId, query).ConfigureAwait(false);
        }

        private async Task<IList<NamedItem>> RequestWorkbookNamedItems(string itemId, ResourceId driveId, Independentsoft.Graph.QueryOptions.Query query)
        {
            if (itemId == null)
            {
                throw new ArgumentNullException("itemId");
            }

            // The URL is the item's base URL followed by "/names".
            string requestUrl = GetAddFileBaseRequestUrl(driveId, itemId) + "/names";

            if (query != null)
            {
                // The query string is appended directly after "/names" with no separator added
                // here, so any leading "?" has to come from query.ToString() itself.
                requestUrl += query.ToString();
            }

            IList<NamedItem> namedItems = new List<NamedItem>();

            using (HttpRequestMessage request = new HttpRequestMessage(HttpMethod.Get, requestUrl))
            {
                using (HttpResponseMessage response = await SendAsync(request).ConfigureAwait(false))
                {
                    if (response.IsSuccessStatusCode)
                    {
                        using (Stream stream = await response.Content.ReadAsStreamAsync().ConfigureAwait(false))
                        {
                            Independentsoft.Json.Parser.JsonObject jsonObject = (Independentsoft.Json.Parser.JsonObject)new JsonParser(new StreamReader(stream)).Parse();

                            if (jsonObject != null)
                            {
                                // Each element of "value" is cast to JsonObject and becomes one
                                // NamedItem.
                                foreach (JsonValue jsonValue in jsonObject.GetArrayValues("value"))
                                {
                                    NamedItem namedItem = new NamedItem((Independentsoft.Json.Parser.JsonObject)jsonValue);
                                    namedItems.Add(namedItem);
                                }
                            }
                        }
                    }
                    else
                    {
                        await CreateAndThrowExceptionAsync(response, requestUrl, null).ConfigureAwait(false);
                    }
                }
            }

            // The list is empty when the parsed response is null or its "value" array has no
            // elements.
            return namedItems;
        }
    }
}
