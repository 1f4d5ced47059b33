/*
 * Fetches item permissions, searches sites and creates a standard drive folder for the Graph
 * client. Each method builds a URI, sends one request through SendAsync and parses the JSON reply
 * with JsonParser. On success, the list methods turn each object in the reply's "value" array into
 * a model object. On a failed status they await OnRequestError, and if that returns, an empty list
 * comes back. All GetSites overloads funnel into SearchSitesAsync, passing null for any parent or
 * query they omit.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Net.Http;
using Independentsoft.Json.Parser;
using System.Threading.Tasks;
using System.IO;

namespace Independentsoft.Graph
{
    public partial class GraphClient
    {
        /// <summary>
        /// Sends one GET to the item's permissions URI and wraps each entry of the reply's "value"
        /// array as a Files.Permission, keeping the server's order.
        /// </summary>
        public async Task<IList<Files.Permission>> GetPermissionsAsync(ResourceId parent, string itemId)
        {
            string uri = GetItemPermissionsUri(parent, itemId);

            List<Files.Permission> permissions = new List<Files.Permission>();

            using (HttpRequestMessage request = new HttpRequestMessage(HttpMethod.Get, uri))
            {
                using (HttpResponseMessage response = await SendAsync(request).ConfigureAwait(false))
                {
                    if (response.IsSuccessStatusCode)
                    {
                        using (Stream stream = await response.Content.ReadAsStreamAsync().ConfigureAwait(false))
                        {
                            // The parsed root is cast straight to JsonObject, and the null check
                            // below guards only a null parse result.
                            JsonObject jsonObject = (JsonObject)new JsonParser(new StreamReader(stream)).Parse();

                            if (jsonObject != null)
                            {
                                // Only the "value" array of this single response is read, so the
                                // list holds just what this one reply returned.
                                foreach (JsonObject jsonObject2 in jsonObject.GetArrayValues("value"))
                                {
                                    Files.Permission permission = new Files.Permission(jsonObject2);
                                    permissions.Add(permission);
                                }
                            }
                        }
                    }
                    else
                    {
                        // After the error handler returns, control falls through to the return
                        // below with the list still empty.
                        await OnRequestError(response, uri, null).ConfigureAwait(false);
                    }
                }
            }

            return permissions;
        }

        public async Task<IList<Sites.Site>> GetSites(string search)
        {
            // Forwards with a null parent and a null query, so the search runs with the default
            // scope and no extra options.
            return await GetSites(search, null, null).ConfigureAwait(false);
        }

        public async Task<IList<Sites.Site>> GetSites(string search, QueryOptions.Query query)
        {
            return await GetSites(search, null, query).ConfigureAwait(false);
        }

        public async Task<IList<Sites.Site>> GetSites(string search, ResourceId parent)
        {
            return await GetSites(search, parent, null).ConfigureAwait(false);
        }

        /// <summary>
        /// Public entry point that delegates unchanged to SearchSitesAsync, the one place where the
        /// site request is built and sent.
        /// </summary>
        public async Task<IList<Sites.Site>> GetSites(string search, ResourceId parent, QueryOptions.Query query)
        {
            return await SearchSitesAsync(search, parent, query).ConfigureAwait(false);
        }

        private async Task<IList<Sites.Site>> SearchSitesAsync(string search, ResourceId parent, QueryOptions.Query query)
        {
            string uri = GetSearchSitesUri(parent, search);

            // With a null query the URI is sent exactly as GetSearchSitesUri built it.
            if (query != null)
            {
                // The options are joined with "&", not "?". If GetQueryString gave "$top=5", the
                // URI would end in "&$top=5".
                uri += "&" + query.GetQueryString();
            }

            List<Sites.Site> sites = new List<Sites.Site>();

            using (HttpRequestMessage request = new HttpRequestMessage(HttpMethod.Get, uri))
            {
                using (HttpResponseMessage response = await SendAsync(request).ConfigureAwait(false))
                {
                    if (response.IsSuccessStatusCode)
                    {
                        using (Stream stream = await response.Content.ReadAsStreamAsync().ConfigureAwait(false))
                        {
                            JsonObject jsonObject = (JsonObject)new JsonParser(new StreamReader(stream)).Parse();

                            if (jsonObject != null)
                            {
                                foreach (JsonObject jsonObject2 in jsonObject.GetArrayValues("value"))
                                {
                                    Sites.Site site = new Sites.Site(jsonObject2);
                                    sites.Add(site);
                                }
                            }
                        }
                    }
                    else
                    {
                        // As with permissions, a failed status leaves sites empty once the error
                        // handler returns.
                        await OnRequestError(response, uri, null).ConfigureAwait(false);
                    }
                }
            }

            return sites;
        }

        /// <summary>
        /// Public wrapper whose only step is to await CreateStandardFolderAsync.
        /// </summary>
        public async Task<Files.DriveItem> CreateFolderAsync(Files.StandardDriveFolder standardFolder)
        {
            return await CreateStandardFolderAsync(standardFolder).ConfigureAwait(false);
        }

        private async Task<Files.DriveItem> CreateStandardFolderAsync(Files.StandardDriveFolder standardFolder)
        {
            string uri = GetItemChildrenUri();

            using (HttpRequestMessage message = new HttpRequestMessage(HttpMethod.Post, uri))
            {
                // The JSON body is built by string concatenation around standardFolder.ToString();
                // a value whose text is Docs gives {"name":"Docs","folder":{}}.
                message.Content = new StringContent("{\"name\":\"" + standardFolder.ToString() + "\",\"folder\":{}}", Encoding.UTF8, "application/json");

                using (HttpResponseMessage response = await SendAsync(message).ConfigureAwait(false))
                {
                    if (response.IsSuccessStatusCode)
                    {
                        using (Stream stream = await response.Content.ReadAsStreamAsync().ConfigureAwait(false))
                        {
                            JsonObject jsonObject = (JsonObject)new JsonParser(new StreamReader(stream)).Parse();

                            if (jsonObject != null)
                            {
                                // The parsed reply is wrapped as a DriveItem and returned at once,
                                // ending the method inside the using blocks.
                                Files.DriveItem folder = new Files.DriveItem(jsonObject);
                                return folder;
                            }
                        }
                    }
                    else
                    {
                        await OnRequestError(response, uri, null).ConfigureAwait(false);
                    }
                }
            }

            // Reached on a failed status once OnRequestError returns, or when the parser yields
            // null, so callers must expect null.
            return null;
        }
    }
}
