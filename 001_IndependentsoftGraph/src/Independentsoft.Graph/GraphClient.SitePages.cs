/*
 * Reads a site's pages and its permissions from the service and turns each JSON entry into a
 * SitePage or Permission object. The public overloads fill missing arguments with null and pass
 * them to the full overload, which awaits a private worker. Each worker builds a URL from the
 * resource id and site id and sends one GET through SendAsync. It reads the "value" array of the
 * JSON reply into a list, one object per entry and in the order received. On a failed status it
 * hands the response to OnRequestError.
 */
using Independentsoft.Graph.Files;
using Independentsoft.Graph.Mails;
using Independentsoft.Graph.QueryOptions;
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
        /// <summary>
        /// Passes null for both id and query, so the three-argument overload chooses its defaults.
        /// </summary>
        public Task<IList<SitePage>> GetSitePages(string siteId)
        {
            return GetSitePages(siteId, null, null);
        }

        public Task<IList<SitePage>> GetSitePages(string siteId, ResourceId id)
        {
            return GetSitePages(siteId, id, null);
        }

        public Task<IList<SitePage>> GetSitePages(string siteId, Query query)
        {
            return GetSitePages(siteId, null, query);
        }

        public async Task<IList<SitePage>> GetSitePages(string siteId, ResourceId id, Query query)
        {
            return await GetSitePagesInternal(siteId, id, query).ConfigureAwait(false);
        }

        private async Task<IList<SitePage>> GetSitePagesInternal(string siteId, ResourceId id, Query query)
        {
            // The helper takes id first and siteId second, the reverse of this method's parameter
            // order.
            string uri = GetSitePagesUrl(id, siteId);

            if (query != null)
            {
                // The query is joined by string concatenation, so its string form must be text
                // that can follow the base URL directly.
                uri += query;
            }

            IList<SitePage> items = new List<SitePage>();

            using HttpRequestMessage httpRequestMessage = new HttpRequestMessage(HttpMethod.Get, uri);

            using HttpResponseMessage httpResponseMessage = await SendAsync(httpRequestMessage).ConfigureAwait(false);

            if (httpResponseMessage.IsSuccessStatusCode)
            {
                using Stream stream = await httpResponseMessage.Content.ReadAsStreamAsync().ConfigureAwait(false);
                // The cast requires a top-level JSON object; a top-level array or scalar would
                // throw InvalidCastException here.
                JsonObject parentObject = (JsonObject)new JsonParser(new StreamReader(stream)).Parse();
                
                if (parentObject != null)
                {
                    // Every element of "value" is cast to JsonObject.
                    foreach (JsonObject jsonObject in parentObject.GetArrayValues("value"))
                    {
                        SitePage item = new SitePage(jsonObject);
                        items.Add(item);
                    }
                }
            }
            else
            {
                // The list is still empty here, so if OnRequestError returns without throwing, the
                // caller cannot tell this apart from a site with no pages.
                await OnRequestError(httpResponseMessage, uri, null).ConfigureAwait(false);
            }

            return items;
        }

        public Task<IList<Permission>> GetSitePermissions(string siteId)
        {
            return GetSitePermissions(siteId, null);
        }

        public async Task<IList<Permission>> GetSitePermissions(string siteId, ResourceId id)
        {
            return await GetSitePermissionsInternal(siteId, id).ConfigureAwait(false);
        }

        private async Task<IList<Permission>> GetSitePermissionsInternal(string siteId, ResourceId id)
        {
            // Unlike pages, no query can be appended to this URL.
            string uri = GetSitePermissionsUrl(id, siteId);

            IList<Permission> items = new List<Permission>();

            using HttpRequestMessage httpRequestMessage = new HttpRequestMessage(HttpMethod.Get, uri);

            using HttpResponseMessage httpResponseMessage = await SendAsync(httpRequestMessage).ConfigureAwait(false);

            if (httpResponseMessage.IsSuccessStatusCode)
            {
                using Stream stream = await httpResponseMessage.Content.ReadAsStreamAsync().ConfigureAwait(false);
                JsonObject parentObject = (JsonObject)new JsonParser(new StreamReader(stream)).Parse();

                if (parentObject != null)
                {
                    foreach (JsonObject jsonObject in parentObject.GetArrayValues("value"))
                    {
                        Permission item = new Permission(jsonObject);
                        items.Add(item);
                    }
                }
            }
            else
            {
                // As with pages, an empty list follows if OnRequestError returns normally.
                await OnRequestError(httpResponseMessage, uri, null).ConfigureAwait(false);
            }

            return items;
        }

    }
}
