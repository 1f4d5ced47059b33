using System;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Threading.Tasks;
using System.IO;

using Independentsoft.Graph.Users;
using Independentsoft.Graph.Groups;
using Independentsoft.Graph.QueryOptions;
using Independentsoft.Json.Parser;
using System.Collections.Generic;

namespace Independentsoft.Graph
{
    /// <summary>
    /// Represents a Microsoft Graph client.
    /// </summary>
    public partial class GraphClient
    {
        /// <summary>
        /// Gets a Group object. 
        /// </summary>
        /// <remarks>
        /// This method uses MS Graph API https://graph.microsoft.com/v1.0/groups/{id}
        /// </remarks>
        /// <param name="groupId">Group id.</param>
        /// <returns>A Group object.</returns>
        /// <exception cref="HttpRequestException">
        /// A HttpRequestException is thrown if there is any server error.
        /// </exception>   
        /// <exception cref="ArgumentNullException">
        /// An ArgumentNullException is thrown if groupId is null.
        /// </exception>   
        public async Task<Group> GetGroupAsync(string groupId)
        {
            if (groupId == null)
            {
                throw new ArgumentNullException(nameof(groupId));
            }

            string url = _serviceRootUrl + "/groups/" + groupId;
            Group group = null;

            using (var request = new HttpRequestMessage(HttpMethod.Get, url))
            {
                using (HttpResponseMessage responseMessage = await SendAsync(request).ConfigureAwait(false))
                {
                    if (responseMessage.IsSuccessStatusCode)
                    {
                        using (Stream stream = await responseMessage.Content.ReadAsStreamAsync().ConfigureAwait(false))
                        {
                            var jsonParser = new JsonParser(new StreamReader(stream));
                            JsonObject responseJsonObject = (JsonObject)jsonParser.Parse();

                            if (responseJsonObject != null)
                            {
                                group = new Group(responseJsonObject);
                            }
                        }
                    }
                    else
                    {
                        await OnRequestError(responseMessage, url, null).ConfigureAwait(false);
                    }
                }
            }

            return group;
        }

        /// <summary>
        /// Gets a collection of groups that the specified group is a member of.
        /// </summary>
        /// <remarks>
        /// This method uses MS Graph API https://graph.microsoft.com/v1.0/groups/{id}/memberOf    
        /// </remarks>
        /// <param name="groupId">Group id.</param>
        /// <returns>An unordered collection of groups that the specified group is a member of.</returns>
        /// <exception cref="HttpRequestException">
        /// A HttpRequestException is thrown if there is any server error.
        /// </exception>
        /// <exception cref="ArgumentNullException">
        /// An ArgumentNullException is thrown if groupId is null.
        /// </exception>
        public async Task<IList<DirectoryObject>> GetGroupMemberOf(string groupId)
        {
            return await GetGroupMemberOf(groupId, null).ConfigureAwait(false);
        }

        /// <summary>
        /// Gets a collection of groups that the specified group is a member of.
        /// </summary>
        /// <remarks>
        /// This method uses MS Graph API https://graph.microsoft.com/v1.0/groups/{id}/memberOf     
        /// </remarks>
        /// <param name="groupId">Group id.</param>
        /// <param name="query">Query Options parameters.</param>
        /// <returns>An unordered collection of groups that the specified group is a member of.</returns>
        /// <exception cref="HttpRequestException">
        /// A HttpRequestException is thrown if there is any server error.
        /// </exception>
        /// <exception cref="ArgumentNullException">
        /// An ArgumentNullException is thrown if groupId is null.
        /// </exception>   
        public async Task<IList<DirectoryObject>> GetGroupMemberOf(string groupId, Query query)
        {
            return await GetGroupMemberOfInternal(groupId, query).ConfigureAwait(false);
        }

        private async Task<IList<DirectoryObject>> GetGroupMemberOfInternal(string groupId, Query query)
        {
            if (groupId == null)
            {
                throw new ArgumentNullException(nameof(groupId));
            }

            string url = _serviceRootUrl + "/groups/" + groupId + "/memberOf";

            if (query != null)
            {
                url += query.ToString();
            }

            IList<DirectoryObject> directories = new List<DirectoryObject>();

            while (!string.IsNullOrEmpty(url))
            {
            string requestUrl = url;
            url = null;

            using (var request = new HttpRequestMessage(HttpMethod.Get, requestUrl))
            {
                using (HttpResponseMessage responseMessage = await SendAsync(request).ConfigureAwait(false))
                {
                    if (responseMessage.IsSuccessStatusCode)
                    {
                        using (Stream stream = await responseMessage.Content.ReadAsStreamAsync().ConfigureAwait(false))
                        {
                            var jsonParser = new JsonParser(new StreamReader(stream));
                            JsonObject responseJsonObject = (JsonObject)jsonParser.Parse();

                            if (responseJsonObject != null)
                            {
                                using (IEnumerator<JsonValue> enumerator = responseJsonObject.GetArrayValues("value").GetEnumerator())
                                {
                                    while (enumerator.MoveNext())
                                    {
                                        JsonObject jsonObject = (JsonObject)enumerator.Current;
                                        string type = jsonObject.GetStringValue("@odata.type");

                                        if (type == "#microsoft.graph.user")
                                        {
                                            var user = new Users.User(jsonObject);
                                            directories.Add(user);
                                        }
                                        else if (type == "#microsoft.graph.group")
                                        {
                                            var group = new Group(jsonObject);
                                            directories.Add(group);
                                        }
                                    }
                                }

                                url = responseJsonObject.GetStringValue("@odata.nextLink");
                            }
                        }
                    }
                    else
                    {
                        await OnRequestError(responseMessage, requestUrl, null).ConfigureAwait(false);
                    }
                }
            }
            }

            return directories;
        }

        /// <summary>
        /// Gets a collection of User and Group objects that are direct members of the specified group.
        /// </summary>
        /// <remarks>
        /// This method uses MS Graph API https://graph.microsoft.com/v1.0/groups/{id}/members    
        /// </remarks>
        /// <param name="groupId">Group id.</param>
        /// <returns>A collection of User and Group objects.</returns>
        /// <exception cref="HttpRequestException">
        /// A HttpRequestException is thrown if there is any server error.
        /// </exception>
        /// <exception cref="ArgumentNullException">
        /// An ArgumentNullException is thrown if groupId is null.
        /// </exception>
        public async Task<IList<DirectoryObject>> GetGroupMembers(string groupId)
        {
            return await GetGroupMembers(groupId, null).ConfigureAwait(false);
        }

        /// <summary>
        /// Gets a collection of User and Group objects that are direct members of the specified group.
        /// </summary>
        /// <remarks>
        /// This method uses MS Graph API https://graph.microsoft.com/v1.0/groups/{id}/members      
        /// </remarks>
        /// <param name="groupId">Group id.</param>
        /// <param name="query">Query Options parameters.</param>
        /// <returns>A collection of User and Group objects.</returns>
        /// <exception cref="HttpRequestException">
        /// A HttpRequestException is thrown if there is any server error.
        /// </exception>
        /// <exception cref="ArgumentNullException">
        /// An ArgumentNullException is thrown if groupId is null.
        /// </exception>
        public async Task<IList<DirectoryObject>> GetGroupMembers(string groupId, Query query)
        {
            return await GetGroupMembersInternal(groupId, query).ConfigureAwait(false);
        }

        private async Task<IList<DirectoryObject>> GetGroupMembersInternal(string groupId, Query query)
        {
            if (groupId == null)
            {
                throw new ArgumentNullException(nameof(groupId));
            }

            string url = _serviceRootUrl + "/groups/" + groupId + "/members";

            if (query != null)
            {
                url += query.ToString();
            }

            IList<DirectoryObject> directories = new List<DirectoryObject>();

            while (!string.IsNullOrEmpty(url))
            {
            string requestUrl = url;
            url = null;

            using (var request = new HttpRequestMessage(HttpMethod.Get, requestUrl))
            {
                using (HttpResponseMessage responseMessage = await SendAsync(request).ConfigureAwait(false))
                {
                    if (responseMessage.IsSuccessStatusCode)
                    {
                        using (Stream stream = await responseMessage.Content.ReadAsStreamAsync().ConfigureAwait(false))
                        {
                            var jsonParser = new JsonParser(new StreamReader(stream));
                            JsonObject responseJsonObject = (JsonObject)jsonParser.Parse();

                            if (responseJsonObject != null)
                            {
                                using (IEnumerator<JsonValue> enumerator = responseJsonObject.GetArrayValues("value").GetEnumerator())
                                {
                                    while (enumerator.MoveNext())
                                    {
                                        JsonObject jsonObject = (JsonObject)enumerator.Current;
                                        string type = jsonObject.GetStringValue("@odata.type");

                                        if (type == "#microsoft.graph.user")
                                        {
                                            var user = new Users.User(jsonObject);
                                            directories.Add(user);
                                        }
                                        else if (type == "#microsoft.graph.group")
                                        {
                                            var group = new Group(jsonObject);
                                            directories.Add(group);
                                        }
                                    }
                                }

                                url = responseJsonObject.GetStringValue("@odata.nextLink");
                            }
                        }
                    }
                    else
                    {
                        await OnRequestError(responseMessage, requestUrl, null).ConfigureAwait(false);
                    }
                }
            }
            }

            return directories;
        }
    }
}
