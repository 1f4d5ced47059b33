/*
 * Fetches either a group's direct owners or every group it belongs to transitively, via GET
 * requests to the Graph service, and returns them as DirectoryObject lists. Each public overload
 * forwards to a private internal method, and the one-argument overloads pass a null query. The
 * internal methods build the URL from _serviceRootUrl, send it through SendAsync, parse the JSON
 * body and keep only entries typed as user or group. On a non-success status the response goes to
 * OnRequestError, and if that call returns, the list comes back empty.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net.Http;
using Independentsoft.Json.Parser;
using Independentsoft.Graph.QueryOptions;
using Independentsoft.Graph.Users;
using Independentsoft.Graph.Groups;

namespace Independentsoft.Graph
{
    public partial class GraphClient
    {
        private async System.Threading.Tasks.Task<IList<DirectoryObject>> GetGroupOwnersInternal(string groupId, Query query)
        {
            // A null id throws, but an empty string passes and yields a path such as
            // "/groups//owners".
            if (groupId == null)
            {
                throw new ArgumentNullException("groupId");
            }

            // The id is concatenated without encoding, so "abc" gives _serviceRootUrl +
            // "/groups/abc/owners".
            string baseUrl = _serviceRootUrl + "/groups/" + groupId + "/owners";

            if (query != null)
            {
                // The query text is appended directly with no separator added here.
                baseUrl += query.ToString();
            }

            // The list is created before the request so that a failed response still returns an
            // empty list rather than null.
            IList<DirectoryObject> directoryObjects = new List<DirectoryObject>();

            using (HttpRequestMessage request = new HttpRequestMessage(HttpMethod.Get, baseUrl))
            {
                using (HttpResponseMessage response = await SendAsync(request).ConfigureAwait(false))
                {
                    if (response.IsSuccessStatusCode)
                    {
                        using (Stream stream = await response.Content.ReadAsStreamAsync().ConfigureAwait(false))
                        {
                            // The cast means a top-level JSON value other than an object would
                            // throw InvalidCastException, while a null parse result passes the
                            // cast and is skipped by the next check.
                            JsonObject jsonObject = (JsonObject)new JsonParser(new StreamReader(stream)).Parse();

                            if (jsonObject != null)
                            {
                                // Only the items in this response's "value" array are read.
                                foreach (JsonObject o in jsonObject.GetArrayValues("value"))
                                {
                                    string type = o.GetStringValue("@odata.type");

                                    // Entries whose "@odata.type" is missing or any value other
                                    // than user or group are skipped, so the result can hold fewer
                                    // items than the response.
                                    if (type == "#microsoft.graph.user")
                                    {
                                        User user = new User(o);
                                        directoryObjects.Add(user);
                                    }
                                    else if (type == "#microsoft.graph.group")
                                    {
                                        Group group = new Group(o);
                                        directoryObjects.Add(group);
                                    }
                                }
                            }
                        }
                    }
                    else
                    {
                        // Error handling is delegated here with no request body, because the
                        // request is a GET.
                        await OnRequestError(response, baseUrl, null).ConfigureAwait(false);
                    }
                }
            }

            return directoryObjects;
        }

        public async System.Threading.Tasks.Task<IList<DirectoryObject>> GetGroupOwners(string groupId)
        {
            // Passing null skips the query suffix in the internal method.
            return await GetGroupOwners(groupId, null).ConfigureAwait(false);
        }

        public async System.Threading.Tasks.Task<IList<DirectoryObject>> GetGroupOwners(string groupId, Query query)
        {
            // The owners lookup is done by the internal method, which does the null check on
            // groupId.
            return await GetGroupOwnersInternal(groupId, query).ConfigureAwait(false);
        }

        private async System.Threading.Tasks.Task<IList<DirectoryObject>> GetGroupTransitiveMemberOfInternal(string groupId, Query query)
        {
            if (groupId == null)
            {
                throw new ArgumentNullException("groupId");
            }

            // transitiveMemberOf asks the service for memberships through nested groups as well,
            // not only direct ones; parsing below is identical to the owners lookup.
            string baseUrl = _serviceRootUrl + "/groups/" + groupId + "/transitiveMemberOf";

            if (query != null)
            {
                baseUrl += query.ToString();
            }

            // As with owners, the list starts empty so failures that do not throw return no items.
            IList<DirectoryObject> directoryObjects = new List<DirectoryObject>();

            using (HttpRequestMessage request = new HttpRequestMessage(HttpMethod.Get, baseUrl))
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
                                foreach (JsonObject o in jsonObject.GetArrayValues("value"))
                                {
                                    string type = o.GetStringValue("@odata.type");

                                    // Users are kept alongside groups, matching the owners
                                    // lookup's filter.
                                    if (type == "#microsoft.graph.user")
                                    {
                                        User user = new User(o);
                                        directoryObjects.Add(user);
                                    }
                                    else if (type == "#microsoft.graph.group")
                                    {
                                        Group group = new Group(o);
                                        directoryObjects.Add(group);
                                    }
                                }
                            }
                        }
                    }
                    else
                    {
                        // The URL passed here includes any appended query text.
                        await OnRequestError(response, baseUrl, null).ConfigureAwait(false);
                    }
                }
            }

            return directoryObjects;
        }

        public async System.Threading.Tasks.Task<IList<DirectoryObject>> GetGroupTransitiveMemberOf(string groupId)
        {
            // Forwards with a null query, so the request URL has no query suffix.
            return await GetGroupTransitiveMemberOf(groupId,null).ConfigureAwait(false);
        }

        public async System.Threading.Tasks.Task<IList<DirectoryObject>> GetGroupTransitiveMemberOf(string groupId, Query query)
        {
            // The transitive-membership lookup is done by the internal method, which does the null
            // check on groupId.
            return await GetGroupTransitiveMemberOfInternal(groupId, query).ConfigureAwait(false);
        }
    }
}
