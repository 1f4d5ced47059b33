using Independentsoft.Graph.Json;
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Text;
using System.Threading.Tasks;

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

            string stringContent = list.ToString();

            HttpContent httpContent = new StringContent(stringContent, Encoding.UTF8);
            MediaTypeHeaderValue mediaType = new MediaTypeHeaderValue("application/json");
            mediaType.CharSet = "UTF8";
            httpContent.Headers.ContentType = mediaType;

            if (resourceId == null)
            {
                response = await client.PostAsync(baseUri + "sites/" + siteId + "/lists", httpContent).ConfigureAwait(false);
            }
            else
            {
                if (resourceId.GetType() == typeof(Drive))
                {
                    response = await client.PostAsync(baseUri + "sites/" + siteId + "/drives/" + resourceId.Id + "/lists", httpContent).ConfigureAwait(false);
                }
                else
                {
                    response = await client.PostAsync(baseUri + "sites/" + siteId + "/" + resourceId.GetType().Name.ToLower() + "/" + resourceId.Id + "/lists", httpContent).ConfigureAwait(false);
                }
            }

            CheckErrors(response);

            return JsonSerializer<Sites.List>.DeserializeFromJson(await response.Content.ReadAsStreamAsync().ConfigureAwait(false));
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

            string stringContent = listItem.ToString();

            HttpContent httpContent = new StringContent(stringContent, Encoding.UTF8);
            MediaTypeHeaderValue mediaType = new MediaTypeHeaderValue("application/json");
            mediaType.CharSet = "UTF8";
            httpContent.Headers.ContentType = mediaType;

            if (resourceId == null)
            {
                response = await client.PostAsync(baseUri + "sites/" + siteId + "/lists/" + listId + "/items", httpContent).ConfigureAwait(false);
            }
            else
            {
                if (resourceId.GetType() == typeof(Drive))
                {
                    response = await client.PostAsync(baseUri + "sites/" + siteId + "/drives/" + resourceId.Id + "/lists/" + listId + "/items", httpContent).ConfigureAwait(false);
                }
                else
                {
                    response = await client.PostAsync(baseUri + "sites/" + siteId + "/" + resourceId.GetType().Name.ToLower() + "/" + resourceId.Id + "/lists/" + listId + "/items", httpContent).ConfigureAwait(false);
                }
            }

            CheckErrors(response);

            return JsonSerializer<Sites.ListItem>.DeserializeFromJson(await response.Content.ReadAsStreamAsync().ConfigureAwait(false));
        }

        /// <summary>Creates a site page</summary>
        /// <param name="page">A Independentsoft.Graph.Sites.SitePage object that represents a new site page to create.</param>
        /// <param name="siteId">The identifier of a Sharepoint site.</param>
        /// <returns>The created site page.</returns>
        public async Task<Sites.SitePage> CreateSitePage(Sites.SitePage page, string siteId)
        {
            return await CreateSitePage(page, siteId, null).ConfigureAwait(false);
        }

        /// <summary>Creates a site page</summary>
        /// <param name="page">A Independentsoft.Graph.Sites.SitePage object that represents a new site page to create.</param>
        /// <param name="siteId">The identifier of a Sharepoint site.</param>
        /// <param name="resourceId">The identifier of a Sharepoint resource.</param> 
        /// <returns>The created site page.</returns>
        public async Task<Sites.SitePage> CreateSitePage(Sites.SitePage page, string siteId, ResourceId resourceId)
        {
            return await Create(page, siteId, resourceId).ConfigureAwait(false);
        }

        private async Task<Sites.SitePage> Create(Sites.SitePage page, string siteId, ResourceId resourceId)
        {
            if (page == null)
            {
                throw new ArgumentNullException("page");
            }

            if (siteId == null)
            {
                throw new ArgumentNullException("siteId");
            }

            HttpResponseMessage response = null;

            string stringContent = page.ToString();

            HttpContent httpContent = new StringContent(stringContent, Encoding.UTF8);
            MediaTypeHeaderValue mediaType = new MediaTypeHeaderValue("application/json");
            mediaType.CharSet = "UTF8";
            httpContent.Headers.ContentType = mediaType;

            if (resourceId == null)
            {
                response = await client.PostAsync(baseUri + "sites/" + siteId + "/pages", httpContent).ConfigureAwait(false);
            }
            else
            {
                if (resourceId.GetType() == typeof(Drive))
                {
                    response = await client.PostAsync(baseUri + "sites/" + siteId + "/drives/" + resourceId.Id + "/pages", httpContent).ConfigureAwait(false);
                }
                else
                {
                    response = await client.PostAsync(baseUri + "sites/" + siteId + "/" + resourceId.GetType().Name.ToLower() + "/" + resourceId.Id + "/pages", httpContent).ConfigureAwait(false);
                }
            }

            CheckErrors(response);

            return JsonSerializer<Sites.SitePage>.DeserializeFromJson(await response.Content.ReadAsStreamAsync().ConfigureAwait(false));
        }
    }
}
