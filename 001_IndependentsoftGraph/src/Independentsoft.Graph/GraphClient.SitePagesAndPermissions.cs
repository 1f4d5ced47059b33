using Independentsoft.Graph.Json;
using Independentsoft.Graph.QueryOptions;
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Threading.Tasks;

namespace Independentsoft.Graph
{
    public partial class GraphClient
    {

        /// <summary>Returns a list of site pages</summary>
        /// <param name="siteId">The identifier of a Sharepoint site.</param>
        /// <returns>A list of Independentsoft.Graph.Sites.SitePage objects.</returns>
        public async Task<IList<Sites.SitePage>> GetSitePages(string siteId)
        {
            // ConfigureAwait(false) keeps the continuation off the caller's synchronization
            // context. Every wrapper in this file follows the same pattern.
            return await GetSitePages(siteId, null, null).ConfigureAwait(false);
        }

        /// <summary>Returns a list of site pages</summary>
        /// <param name="siteId">The identifier of a Sharepoint site.</param>
        /// <param name="query">Independentsoft.Graph.QueryOptions.Query object that represents OData query options.</param>
        /// <returns>A list of Independentsoft.Graph.Sites.SitePage objects.</returns>
        public async Task<IList<Sites.SitePage>> GetSitePages(string siteId, Query query)
        {
            return await GetSitePages(siteId, null, query).ConfigureAwait(false);
        }

        /// <summary>Returns a list of site pages</summary>
        /// <param name="siteId">The identifier of a Sharepoint site.</param>
        /// <param name="resourceId">The identifier of a Sharepoint resource.</param>
        /// <returns>A list of Independentsoft.Graph.Sites.SitePage objects.</returns>
        public async Task<IList<Sites.SitePage>> GetSitePages(string siteId, ResourceId resourceId)
        {
            return await GetSitePages(siteId, resourceId, null).ConfigureAwait(false);
        }

        /// <summary>Returns a list of site pages</summary>
        /// <param name="siteId">The identifier of a Sharepoint site.</param>
        /// <param name="resourceId">The identifier of a Sharepoint resource.</param>
        /// <param name="query">Independentsoft.Graph.QueryOptions.Query object that represents OData query options.</param>
        /// <returns>A list of Independentsoft.Graph.Sites.SitePage objects.</returns>
        public async Task<IList<Sites.SitePage>> GetSitePages(string siteId, ResourceId resourceId, Query query)
        {
            return await RequestSitePages(siteId, resourceId, query).ConfigureAwait(false);
        }

        /// <summary>
        /// Shared by every GetSitePages overload. A null resourceId targets the site itself, and a
        /// null query adds no query options. The result is a new list that the caller owns, and it
        /// is empty when the response array has no elements.
        /// </summary>
        private async Task<IList<Sites.SitePage>> RequestSitePages(string siteId, ResourceId resourceId, Query query)
        {
            List<Sites.SitePage> sitePages = new List<Sites.SitePage>();
            HttpResponseMessage response = null;

            if (resourceId == null)
            {
                if (query == null)
                {
                    // A null siteId also concatenates as empty and gives "sites//pages". No check
                    // is made here.
                    response = await client.GetAsync(baseUri + "sites/" + siteId + "/pages").ConfigureAwait(false);
                }
                else
                {
                    // The query's string form is appended directly after "/pages" with nothing in
                    // between, so the Query text must supply its own leading separator.
                    response = await client.GetAsync(baseUri + "sites/" + siteId + "/pages" + query).ConfigureAwait(false);
                }
            }
            else
            {
                // This is an exact type comparison, so a class derived from Drive does not take
                // this branch. It falls through to the type-name path below.
                if (resourceId.GetType() == typeof(Drive))
                {
                    if (query == null)
                    {
                        response = await client.GetAsync(baseUri + "sites/" + siteId + "/drives/" + resourceId.Id + "/pages").ConfigureAwait(false);
                    }
                    else
                    {
                        response = await client.GetAsync(baseUri + "sites/" + siteId + "/drives/" + resourceId.Id + "/pages" + query).ConfigureAwait(false);
                    }
                }
                else
                {
                    if (query == null)
                    {
                        // In C#, concatenating a null query adds an empty string. Here the URL is
                        // therefore just the path, the same as a request without a query.
                        response = await client.GetAsync(baseUri + "sites/" + siteId + "/" + resourceId.GetType().Name.ToLower() + "/" + resourceId.Id + "/pages" + query).ConfigureAwait(false);
                    }
                    else
                    {
                        // For any resource type other than Drive, the path segment is the
                        // lowercased runtime type name, used as is. For example, a type named
                        // "Foo" with Id "7" produces ".../sites/{siteId}/foo/7/pages".
                        response = await client.GetAsync(baseUri + "sites/" + siteId + "/" + resourceId.GetType().Name.ToLower() + "/" + resourceId.Id + "/pages" + query).ConfigureAwait(false);
                    }
                }
            }

            // This runs before the body is read, so the status is inspected before any parsing is
            // attempted.
            CheckErrors(response);

            // The body is parsed as a top-level JSON array. Each element is expected to
            // deserialize into one SitePage.
            JsonArray jsonArray = JsonArray.Parse(await response.Content.ReadAsStreamAsync().ConfigureAwait(false));

            foreach (Json.JsonNode item in jsonArray)
            {
                // The cast assumes DeserializeFromJson returns an object of the requested type.
                // The element order from the array is preserved.
                sitePages.Add((Sites.SitePage)JsonSerializer<Sites.SitePage>.DeserializeFromJson(item));
            }

            return sitePages;
        }

        /// <summary>Returns a list of sites</summary>
        /// <param name="siteId">The identifier of a Sharepoint site.</param>
        /// <returns>A list of Independentsoft.Graph.Sites.Site objects.</returns>
        public async Task<IList<Sites.Site>> GetSites(string siteId)
        {
            return await GetSites(siteId, null, null).ConfigureAwait(false);
        }

        /// <summary>Returns a list of sites</summary>
        /// <param name="siteId">The identifier of a Sharepoint site.</param>
        /// <param name="query">Independentsoft.Graph.QueryOptions.Query object that represents OData query options.</param>
        /// <returns>A list of Independentsoft.Graph.Sites.Site objects.</returns>
        public async Task<IList<Sites.Site>> GetSites(string siteId, Query query)
        {
            return await GetSites(siteId, null, query).ConfigureAwait(false);
        }

        /// <summary>Returns a list of sites</summary>
        /// <param name="siteId">The identifier of a Sharepoint site.</param>
        /// <param name="resourceId">The identifier of a Sharepoint resource.</param>
        /// <returns>A list of Independentsoft.Graph.Sites.Site objects.</returns>
        public async Task<IList<Sites.Site>> GetSites(string siteId, ResourceId resourceId)
        {
            return await GetSites(siteId, resourceId, null).ConfigureAwait(false);
        }

        /// <summary>Returns a list of sites</summary>
        /// <param name="siteId">The identifier of a Sharepoint site.</param>
        /// <param name="resourceId">The identifier of a Sharepoint resource.</param>
        /// <param name="query">Independentsoft.Graph.QueryOptions.Query object that represents OData query options.</param>
        /// <returns>A list of Independentsoft.Graph.Sites.Site objects.</returns>
        public async Task<IList<Sites.Site>> GetSites(string siteId, ResourceId resourceId, Query query)
        {
            return await RequestSites(siteId, resourceId, query).ConfigureAwait(false);
        }

        /// <summary>
        /// This mirrors RequestSitePages and builds the same URL shapes with "/sites" as the final
        /// segment instead of "/pages".
        /// </summary>
        private async Task<IList<Sites.Site>> RequestSites(string siteId, ResourceId resourceId, Query query)
        {
            List<Sites.Site> sites = new List<Sites.Site>();
            HttpResponseMessage response = null;

            if (resourceId == null)
            {
                if (query == null)
                {
                    response = await client.GetAsync(baseUri + "sites/" + siteId + "/sites").ConfigureAwait(false);
                }
                else
                {
                    response = await client.GetAsync(baseUri + "sites/" + siteId + "/sites" + query).ConfigureAwait(false);
                }
            }
            else
            {
                // Exact type match here as well. Only Drive maps to the plural "drives" segment,
                // and every other type uses its lowercased name.
                if (resourceId.GetType() == typeof(Drive))
                {
                    if (query == null)
                    {
                        response = await client.GetAsync(baseUri + "sites/" + siteId + "/drives/" + resourceId.Id + "/sites").ConfigureAwait(false);
                    }
                    else
                    {
                        response = await client.GetAsync(baseUri + "sites/" + siteId + "/drives/" + resourceId.Id + "/sites" + query).ConfigureAwait(false);
                    }
                }
                else
                {
                    if (query == null)
                    {
                        // The null query concatenates as an empty string, so this URL matches the
                        // one built in the else branch.
                        response = await client.GetAsync(baseUri + "sites/" + siteId + "/" + resourceId.GetType().Name.ToLower() + "/" + resourceId.Id + "/sites" + query).ConfigureAwait(false);
                    }
                    else
                    {
                        response = await client.GetAsync(baseUri + "sites/" + siteId + "/" + resourceId.GetType().Name.ToLower() + "/" + resourceId.Id + "/sites" + query).ConfigureAwait(false);
                    }
                }
            }

            CheckErrors(response);

            // The result list has one Site per array element, in the same order. An empty array
            // produces an empty list.
            JsonArray jsonArray = JsonArray.Parse(await response.Content.ReadAsStreamAsync().ConfigureAwait(false));

            foreach (Json.JsonNode item in jsonArray)
            {
                sites.Add((Sites.Site)JsonSerializer<Sites.Site>.DeserializeFromJson(item));
            }

            return sites;
        }

        /// <summary>This method returns collection of <see cref="Independentsoft.Graph.Files.Permission" /> objects that denote who has access to a resource and what they can do.</summary>
        /// <param name="siteId">The identifier of a Sharepoint site.</param>
        /// <returns>A list of Independentsoft.Graph.Files.Permission objects.</returns>
        public async Task<IList<Files.Permission>> GetSitePermissions(string siteId)
        {
            return await GetSitePermissions(siteId, null).ConfigureAwait(false);
        }

        /// <summary>This method returns collection of <see cref="Independentsoft.Graph.Files.Permission" /> objects that denote who has access to a resource and what they can do.</summary>
        /// <param name="siteId">The identifier of a Sharepoint site.</param>
        /// <param name="resourceId">The identifier of a Sharepoint resource.</param>
        /// <returns>A list of Independentsoft.Graph.Files.Permission objects.</returns>
        public async Task<IList<Files.Permission>> GetSitePermissions(string siteId, ResourceId resourceId)
        {
            return await RequestSitePermissions(siteId, resourceId).ConfigureAwait(false);
        }

        /// <summary>
        /// Unlike pages, sites and lists, permissions take no Query. The URL never carries query
        /// options, and both public overloads end up here.
        /// </summary>
        private async Task<IList<Files.Permission>> RequestSitePermissions(string siteId, ResourceId resourceId)
        {
            List<Files.Permission> permissions = new List<Files.Permission>();
            HttpResponseMessage response = null;

            // With no resourceId, the request goes to the site's own "/permissions" segment.
            if (resourceId == null)
            {
                response = await client.GetAsync(baseUri + "sites/" + siteId + "/permissions").ConfigureAwait(false);
            }
            else
            {
                if (resourceId.GetType() == typeof(Drive))
                {
                    response = await client.GetAsync(baseUri + "sites/" + siteId + "/drives/" + resourceId.Id + "/permissions").ConfigureAwait(false);
                }
                else
                {
                    // The segment is the lowercased runtime type name of resourceId. Renaming a
                    // ResourceId subclass changes the URL this builds.
                    response = await client.GetAsync(baseUri + "sites/" + siteId + "/" + resourceId.GetType().Name.ToLower() + "/" + resourceId.Id + "/permissions").ConfigureAwait(false);
                }
            }

            CheckErrors(response);

            JsonArray jsonArray = JsonArray.Parse(await response.Content.ReadAsStreamAsync().ConfigureAwait(false));

            foreach (Json.JsonNode item in jsonArray)
            {
                // Each element becomes one Permission, and the list order follows the response
                // array.
                permissions.Add((Files.Permission)JsonSerializer<Files.Permission>.DeserializeFromJson(item));
            }

            return permissions;
        }

        /// <summary>Returns the collection of the site lists. </summary>
        /// <param name="siteId">The identifier of a Sharepoint site.</param>
        /// <returns>A list of Independentsoft.Graph.Sites.List objects.</returns>
        public async Task<IList<Sites.List>> GetLists(string siteId)
        {
            return await GetLists(siteId, null, null).ConfigureAwait(false);
        }

        /// <summary>Returns the collection of the site lists. </summary>
        /// <param name="siteId">The identifier of a Sharepoint site.</param>
        /// <param name="query">Independentsoft.Graph.QueryOptions.Query object that represents OData query options.</param>
        /// <returns>A list of Independentsoft.Graph.Sites.List objects.</returns>
        public async Task<IList<Sites.List>> GetLists(string siteId, Query query)
        {
            return await GetLists(siteId, null, query).ConfigureAwait(false);
        }

        /// <summary>Returns the collection of the site lists. </summary>
        /// <param name="siteId">The identifier of a Sharepoint site.</param>
        /// <param name="resourceId">The identifier of a Sharepoint resource.</param>
        /// <returns>A list of Independentsoft.Graph.Sites.List objects.</returns>
        public async Task<IList<Sites.List>> GetLists(string siteId, ResourceId resourceId)
        {
            return await GetLists(siteId, resourceId, null).ConfigureAwait(false);
        }

        /// <summary>Returns the collection of the site lists. </summary>
        /// <param name="siteId">The identifier of a Sharepoint site.</param>
        /// <param name="resourceId">The identifier of a Sharepoint resource.</param>
        /// <param name="query">Independentsoft.Graph.QueryOptions.Query object that represents OData query options.</param>
        /// <returns>A list of Independentsoft.Graph.Sites.List objects.</returns>
        public async Task<IList<Sites.List>> GetLists(string siteId, ResourceId resourceId, Query query)
        {
            // This overload builds the request inline rather than through a private Request
            // helper. The URL shapes and the parsing still match RequestSitePages, using "/lists"
            // as the final segment.
            List<Sites.List> lists = new List<Sites.List>();
            HttpResponseMessage response = null;

            if (resourceId == null)
            {
                if (query == null)
                {
                    response = await client.GetAsync(baseUri + "sites/" + siteId + "/lists").ConfigureAwait(false);
                }
                else
                {
                    response = await client.GetAsync(baseUri + "sites/" + siteId + "/lists" + query).ConfigureAwait(false);
                }
            }
            else
            {
                if (resourceId.GetType() == typeof(Drive))
                {
                    if (query == null)
                    {
                        response = await client.GetAsync(baseUri + "sites/" + siteId + "/drives/" + resourceId.Id + "/lists").ConfigureAwait(false);
                    }
                    else
                    {
                        response = await client.GetAsync(baseUri + "sites/" + siteId + "/drives/" + resourceId.Id + "/lists" + query).ConfigureAwait(false);
                    }
                }
                else
                {
                    if (query == null)
                    {
                        // As in the other methods, a null query adds nothing to the string, so
                        // both branches send the same URL.
                        response = await client.GetAsync(baseUri + "sites/" + siteId + "/" + resourceId.GetType().Name.ToLower() + "/" + resourceId.Id + "/lists" + query).ConfigureAwait(false);
                    }
                    else
                    {
                        response = await client.GetAsync(baseUri + "sites/" + siteId + "/" + resourceId.GetType().Name.ToLower() + "/" + resourceId.Id + "/lists" + query).ConfigureAwait(false);
                    }
                }
            }

            CheckErrors(response);

            // The response body must be a JSON array. One Sites.List is added per element, and an
            // empty array returns an empty list.
            JsonArray jsonArray = JsonArray.Parse(await response.Content.ReadAsStreamAsync().ConfigureAwait(false));

            foreach (Json.JsonNode item in jsonArray)
            {
                lists.Add((Sites.List)JsonSerializer<Sites.List>.DeserializeFromJson(item));
            }

            return lists;
        }
    }
}
