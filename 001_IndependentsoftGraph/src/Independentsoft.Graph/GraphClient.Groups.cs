/*
 * Provides group operations for the partial GraphClient. Public overloads forward to private
 * helpers and pass null for any query or link the caller leaves out. The list helpers build a URL
 * under _serviceRootUrl and append the query text. They then send a GET through SendAsync, hand a
 * non-success response to OnRequestError, and wrap each element of the JSON body's "value" array
 * in a model object. Delta requests are delegated to GetGroupsDeltaAsync and single-group reads to
 * GetGroupAsync.
 */
using System.Collections.Generic;
using System.IO;
using System.Net.Http;
using System.Threading.Tasks;
using Independentsoft.Graph.Groups;
using Independentsoft.Graph.QueryOptions;
using Independentsoft.Graph.Users;
using Independentsoft.Json.Parser;

namespace Independentsoft.Graph
{
    public partial class GraphClient
    {
        /// <summary>Get list of groups</summary>
        /// <returns>Groups list</returns>
        public async Task<IList<Group>> GetGroups()
        {
            // Passing null means GetGroupList leaves the URL without any query suffix.
            return await GetGroups(null);
        }

        /// <summary>Get list of groups</summary>
        /// <param name="query">Query options</param>
        /// <returns>Groups list</returns>
        public async Task<IList<Group>> GetGroups(Query query)
        {
            return await GetGroupsInternal(query);
        }

        /// <summary>Get changed groups</summary>
        /// <returns>Group changes</returns>
        public async Task<GroupChanges> GetGroupChanges()
        {
            // Starts a delta request with neither a continuation link nor query options.
            return await GetGroupChangesInternal(null, null);
        }

        /// <summary>Get changed groups</summary>
        /// <param name="nextLinkOrDeltaLink">Next link or delta link</param>
        /// <returns>Group changes</returns>
        public async Task<GroupChanges> GetGroupChanges(string nextLinkOrDeltaLink)
        {
            return await GetGroupChangesInternal(nextLinkOrDeltaLink, null);
        }

        /// <summary>Get changed groups</summary>
        /// <param name="query">Query options</param>
        /// <returns>Group changes</returns>
        public async Task<GroupChanges> GetGroupChanges(Query query)
        {
            return await GetGroupChangesInternal(null, query);
        }

        /// <summary>Get all group transitive members</summary>
        /// <param name="groupId">Group ID</param>
        /// <returns>Directory object list</returns>
        public async Task<IList<DirectoryObject>> GetGroupTransitiveMembers(string groupId)
        {
            return await GetGroupTransitiveMembers(groupId, null);
        }

        /// <summary>Get all group transitive members</summary>
        /// <param name="groupId">Group ID</param>
        /// <param name="query">Query options</param>
        /// <returns>Directory object list</returns>
        public async Task<IList<DirectoryObject>> GetGroupTransitiveMembers(string groupId, Query query)
        {
            return await GetGroupTransitiveMembersInternal(groupId, query);
        }

        /// <summary>Get list of deleted groups</summary>
        /// <returns>Groups list</returns>
        public async Task<IList<Group>> GetDeletedGroups()
        {
            return await GetDeletedGroups(null);
        }

        /// <summary>Get list of deleted groups</summary>
        /// <param name="query">Query options</param>
        /// <returns>Groups list</returns>
        public async Task<IList<Group>> GetDeletedGroups(Query query)
        {
            return await GetDeletedGroupsInternal(query);
        }

        private async Task<IList<Group>> GetDeletedGroupsInternal(Query query)
        {
            // Deleted groups are read from the directory's deleted-items collection, narrowed to
            // groups by the type segment at the end of the path.
            return await GetGroupList(_serviceRootUrl + "/directory/deletedItems/microsoft.graph.group", query);
        }

        private async Task<IList<Group>> GetGroupList(string url, Query query)
        {
            // The query's ToString result is concatenated directly, so it must supply its own
            // leading separator. A null query leaves the URL as given.
            if (query != null)
            {
                url += query.ToString();
            }

            IList<Group> groups = new List<Group>();

            using (HttpRequestMessage request = new HttpRequestMessage(HttpMethod.Get, url))
            {
                using (HttpResponseMessage response = await SendAsync(request))
                {
                    // On a non-success status the response and URL go to OnRequestError, with null
                    // as the third argument.
                    if (!response.IsSuccessStatusCode)
                    {
                        await OnRequestError(response, url, null);
                    }

                    using (Stream stream = await response.Content.ReadAsStreamAsync())
                    {
                        // The body is parsed as one JSON object and only its "value" array is
                        // read. Other top-level members are ignored, so the list holds just the
                        // items in this single response. Each element is cast to JsonObject, so a
                        // non-object element throws InvalidCastException.
                        foreach (JsonValue value in ((JsonObject)new JsonParser(new StreamReader(stream)).Parse()).GetArrayValues("value"))
                        {
                            groups.Add(new Group((JsonObject)value));
                        }
                    }
                }
            }

            // An empty "value" array yields an empty list, not null.
            return groups;
        }

        private async Task<GroupChanges> GetGroupChangesInternal(string nextLinkOrDeltaLink, Query query)
        {
            // Both arguments pass through unchanged to GetGroupsDeltaAsync.
            return await GetGroupsDeltaAsync(nextLinkOrDeltaLink, query);
        }

        private async Task<Group> GetGroupInternal(string groupId)
        {
            return await GetGroupAsync(groupId);
        }

        private async Task<IList<DirectoryObject>> GetGroupTransitiveMembersInternal(string groupId, Query query)
        {
            // groupId is concatenated without escaping, so it must already be safe for a path
            // segment. A null groupId produces "/groups//transitiveMembers".
            string url = _serviceRootUrl + "/groups/" + groupId + "/transitiveMembers";

            if (query != null)
            {
                url += query.ToString();
            }

            IList<DirectoryObject> directoryObjects = new List<DirectoryObject>();

            using (HttpRequestMessage request = new HttpRequestMessage(HttpMethod.Get, url))
            {
                using (HttpResponseMessage response = await SendAsync(request))
                {
                    if (!response.IsSuccessStatusCode)
                    {
                        await OnRequestError(response, url, null);
                    }

                    using (Stream stream = await response.Content.ReadAsStreamAsync())
                    {
                        foreach (JsonValue value in ((JsonObject)new JsonParser(new StreamReader(stream)).Parse()).GetArrayValues("value"))
                        {
                            JsonObject o = (JsonObject)value;
                            // The "@odata.type" string decides which model class wraps each
                            // member.
                            string type = o.GetStringValue("@odata.type");

                            // Only user and group entries are kept. Any other type, or a missing
                            // type, is skipped, so the result can be shorter than the response
                            // array. For example, an array holding a user, a device and a group
                            // yields two entries.
                            if (type == "#microsoft.graph.user")
                            {
                                directoryObjects.Add(new User(o));
                            }
                            else if (type == "#microsoft.graph.group")
                            {
                                directoryObjects.Add(new Group(o));
                            }
                        }
                    }
                }
            }

            // The list keeps the response's order, with users and groups mixed.
            return directoryObjects;
        }

    }
}
