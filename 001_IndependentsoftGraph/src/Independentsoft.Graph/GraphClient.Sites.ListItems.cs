/*
 * Creates an item in a site list by POSTing the item's create-JSON to the site's
 * lists/{listId}/items endpoint and building a ListItem from the parsed response. Both public
 * overloads feed one private method, and the overload without a ResourceId passes null to
 * GetSiteUrl. On failure, OnRequestError gets the response, the URL and the request body.
 */
using System;
using System.IO;
using System.Threading.Tasks;
using System.Net.Http;
using Independentsoft.Graph.Sites;
using Independentsoft.Json;
using Independentsoft.Json.Parser;
using Independentsoft.Graph.Users;

namespace Independentsoft.Graph
{
    public partial class GraphClient
    {
        public async Task<ListItem> CreateSiteListItem(string listId, string webUrl, ListItem listItem)
        {
            return await CreateSiteListItemInternal(listItem, listId, webUrl, null).ConfigureAwait(false);
        }

        public async Task<ListItem> CreateSiteListItem(ResourceId resourceId, string listId, string webUrl, ListItem listItem)
        {
            return await CreateSiteListItemInternal(listItem, listId, webUrl, resourceId).ConfigureAwait(false);
        }

        /// <summary>
        /// All three arguments are checked before the URL or body is built, so a null argument
        /// throws ArgumentNullException before any request is sent.
        /// </summary>
        private async Task<ListItem> CreateSiteListItemInternal(ListItem listItem, string listId, string webUrl, ResourceId resourceId)
        {
            if (listItem == null)
            {
                throw new ArgumentNullException(nameof(listItem));
            }

            if (listId == null)
            {
                throw new ArgumentNullException(nameof(listId));
            }

            if (webUrl == null)
            {
                throw new ArgumentNullException(nameof(webUrl));
            }

            // For listId "abc", the text appended to the site URL is "/lists/abc/items".
            string url = GetSiteUrl(resourceId, webUrl) + "/lists/" + listId + "/items";
            string content = listItem.ToCreateJson();

            // This stays null unless a success response parses to a non-null object, so callers
            // must handle null, including when OnRequestError returns rather than throwing.
            ListItem createdListItem = null;

            using (HttpRequestMessage request = new HttpRequestMessage(HttpMethod.Post, url))
            {
                request.Content = new StringContent(content, RequestEncoding, "application/json");

                using (HttpResponseMessage response = await SendAsync(request).ConfigureAwait(false))
                {
                    if (response.IsSuccessStatusCode)
                    {
                        using (Stream stream = await response.Content.ReadAsStreamAsync().ConfigureAwait(false))
                        {
                            // The cast expects the body's top-level JSON value to be an object;
                            // any other kind of value makes the cast throw InvalidCastException.
                            JsonObject jsonObject = (JsonObject)new JsonParser(new StreamReader(stream)).Parse();

                            if (jsonObject != null)
                            {
                                createdListItem = new ListItem(jsonObject);
                            }
                        }
                    }
                    else
                    {
                        await OnRequestError(response, url, content).ConfigureAwait(false);
                    }
                }
            }

            return createdListItem;
        }
    }
}
