using System;
using System.Collections.Generic;
using System.IO;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Text;
using System.Threading.Tasks;
using Independentsoft.Json.Parser;

namespace Independentsoft.Graph
{
    public partial class GraphClient
    {
        /// <summary>Creates a list</summary>
        /// <param name="list">A Independentsoft.Graph.Sites.List object that represents a new list to create.</param>
        /// <param name="siteId">The identifier of a Sharepoint site.</param>
        /// <returns>The created list.</returns>
        public async Task<Sites.List> CreateList(Sites.List list, string siteId)
        {
            return await CreateList(list, siteId, null).ConfigureAwait(false);
        }

        /// <summary>Creates a list</summary>
        /// <param name="list">A Independentsoft.Graph.Sites.List object that represents a new list to create.</param>
        /// <param name="siteId">The identifier of a Sharepoint site.</param>
        /// <param name="resourceId">The identifier of a Sharepoint resource.</param> 
        /// <returns>The created list.</returns>
        public async Task<Sites.List> CreateList(Sites.List list, string siteId, ResourceId resourceId)
        {
            return await Create(list, siteId, resourceId).ConfigureAwait(false);
        }

        private async Task<Sites.List> Create(Sites.List list, string siteId, ResourceId resourceId)
        {
            if (list == null)
            {
                throw new ArgumentNullException("list");
            }

            if (siteId == null)
            {
                throw new ArgumentNullException("siteId");
            }

            HttpResponseMessage response = null;

            string stringContent = list.ToCreateJson();

            HttpContent httpContent = new StringContent(stringContent, Encoding.UTF8);
            MediaTypeHeaderValue mediaType = new MediaTypeHeaderValue("application/json");
            mediaType.CharSet = "utf-8";
            httpContent.Headers.ContentType = mediaType;

            if (resourceId == null)
            {
                response = await SendAsync(new HttpRequestMessage(HttpMethod.Post, _serviceRootUrl + "/sites/" + siteId + "/lists") { Content = httpContent }).ConfigureAwait(false);
            }
            else
            {
                if (resourceId.GetType() == typeof(Files.Drive))
                {
                    response = await SendAsync(new HttpRequestMessage(HttpMethod.Post, _serviceRootUrl + "/sites/" + siteId + "/drives/" + resourceId.Id + "/lists") { Content = httpContent }).ConfigureAwait(false);
                }
                else
                {
                    response = await SendAsync(new HttpRequestMessage(HttpMethod.Post, _serviceRootUrl + "/sites/" + siteId + "/" + resourceId.GetType().Name.ToLower() + "/" + resourceId.Id + "/lists") { Content = httpContent }).ConfigureAwait(false);
                }
            }

            if (!response.IsSuccessStatusCode)
            {
                await OnRequestError(response, response.RequestMessage.RequestUri.ToString(), stringContent).ConfigureAwait(false);
            }

            return new Sites.List((JsonObject)new JsonParser(new StreamReader(await response.Content.ReadAsStreamAsync().ConfigureAwait(false))).Parse());
        }

        /// <summary>Creates list item</summary>
        /// <param name="listItem">A Independentsoft.Graph.Sites.ListItem object that represents a new list item to create.</param>
        /// <param name="listId">The identifier of the list that contains the new item.</param>
        /// <param name="siteId">The identifier of a Sharepoint site.</param>
        /// <returns>The created list item.</returns>
        public async Task<Sites.ListItem> CreateListItem(Sites.ListItem listItem, string listId, string siteId)
        {
            return await CreateListItem(listItem, listId, siteId, null).ConfigureAwait(false);
        }

        /// <summary>Creates list item</summary>
        /// <param name="listItem">A Independentsoft.Graph.Sites.ListItem object that represents a new list item to create.</param>
        /// <param name="listId">The identifier of the list that contains the new item.</param>
        /// <param name="siteId">The identifier of a Sharepoint site.</param>
        /// <param name="resourceId">The identifier of a Sharepoint resource.</param> 
        /// <returns>The created list item.</returns>
        public async Task<Sites.ListItem> CreateListItem(Sites.ListItem listItem, string listId, string siteId, ResourceId resourceId)
        {
            return await Create(listItem, listId, siteId, resourceId).ConfigureAwait(false);
        }

        private async Task<Sites.ListItem> Create(Sites.ListItem listItem, string listId, string siteId, ResourceId resourceId)
        {
            if (listItem == null)
            {
                throw new ArgumentNullException("listItem");
            }

            if (listId == null)
            {
                throw new ArgumentNullException("listId");
            }

            if (siteId == null)
            {
                throw new ArgumentNullException("siteId");
            }

            HttpResponseMessage response = null;

            string stringContent = listItem.ToCreateJson();

            HttpContent httpContent = new StringContent(stringContent, Encoding.UTF8);
            MediaTypeHeaderValue mediaType = new MediaTypeHeaderValue("application/json");
            mediaType.CharSet = "utf-8";
            httpContent.Headers.ContentType = mediaType;

            if (resourceId == null)
            {
                response = await SendAsync(new HttpRequestMessage(HttpMethod.Post, _serviceRootUrl + "/sites/" + siteId + "/lists/" + listId + "/items") { Content = httpContent }).ConfigureAwait(false);
            }
            else
            {
                if (resourceId.GetType() == typeof(Files.Drive))
                {
                    response = await SendAsync(new HttpRequestMessage(HttpMethod.Post, _serviceRootUrl + "/sites/" + siteId + "/drives/" + resourceId.Id + "/lists/" + listId + "/items") { Content = httpContent }).ConfigureAwait(false);
                }
                else
                {
                    response = await SendAsync(new HttpRequestMessage(HttpMethod.Post, _serviceRootUrl + "/sites/" + siteId + "/" + resourceId.GetType().Name.ToLower() + "/" + resourceId.Id + "/lists/" + listId + "/items") { Content = httpContent }).ConfigureAwait(false);
                }
            }

            if (!response.IsSuccessStatusCode)
            {
                await OnRequestError(response, response.RequestMessage.RequestUri.ToString(), stringContent).ConfigureAwait(false);
            }

            return new Sites.ListItem((JsonObject)new JsonParser(new StreamReader(await response.Content.ReadAsStreamAsync().ConfigureAwait(false))).Parse());
        }
    }
}
