/*
 * Sends Microsoft Graph requests that update groups, add or remove group members, remove group
 * owners, favorite groups, read async job status, and follow or check in drive items. Each public
 * method forwards to a private helper that builds the URL, usually by prefixing _serviceRootUrl to
 * a relative path such as "/groups/{id}". The request goes through SendAsync. A non-success
 * response is handed to OnRequestError together with the URL and any request body. Responses are
 * disposed by using blocks once read.
 */
using System.Collections.Generic;
using System.Net.Http;
using System.Threading.Tasks;

using Independentsoft.Graph.Users;
using Independentsoft.Graph.Groups;
using Independentsoft.Graph.Files;
using Independentsoft.Json.Parser;

namespace Independentsoft.Graph
{
    public partial class GraphClient
    {
        #region Groups

        /// <summary>
        /// Issues a body-less DELETE on the root plus the relative path, passing null as the body
        /// to OnRequestError since nothing was sent.
        /// </summary>
        private async Task Delete(string uri)
        {
            string url = _serviceRootUrl + uri;

            using (HttpResponseMessage response = await SendAsync(new HttpRequestMessage(HttpMethod.Delete, url)))
            {
                if (!response.IsSuccessStatusCode)
                {
                    await OnRequestError(response, url, null);
                }
            }
        }

        /// <summary>
        /// Passes the full list from Group.GetPropertyNames to ToJson, so the PATCH carries every
        /// property that list names.
        /// </summary>
        public async Task UpdateGroup(Group group)
        {
            await Update(group, Group.GetPropertyNames());
        }

        /// <summary>
        /// Passes the caller's list to ToJson in place of the full property list, so only chosen
        /// properties are put in the PATCH.
        /// </summary>
        public async Task UpdateGroup(Group group, IList<string> propertyNames)
        {
            await Update(group, propertyNames);
        }

        private async Task Update(Group item, IList<string> propertyNames)
        {
            string url = _serviceRootUrl + item.GetPath();
            // The body is serialized once and reused both as request content and in the error
            // report.
            string content = item.ToJson(propertyNames);

            // The PATCH method is built from its name string and sent with a JSON body in
            // RequestEncoding.
            using (HttpResponseMessage response = await SendAsync(new HttpRequestMessage(new HttpMethod("PATCH"), url) { Content = new StringContent(content, RequestEncoding, "application/json") }))
            {
                if (!response.IsSuccessStatusCode)
                {
                    await OnRequestError(response, url, content);
                }
            }
        }

        public async Task AddGroupMember(string groupId, string memberId)
        {
            await AddMember("/groups/" + groupId, memberId);
        }

        /// <summary>
        /// Adds a reference, not an object: with uri "/groups/g1" and memberId "u1", the body
        /// points at root+"/directoryObjects/u1" and is POSTed to root+"/groups/g1/members/$ref".
        /// </summary>
        private async Task AddMember(string uri, string memberId)
        {
            MemberRequest request = new MemberRequest(_serviceRootUrl + "/directoryObjects/" + memberId);
            string url = _serviceRootUrl + uri + "/members/$ref";

            using (HttpResponseMessage response = await SendAsync(new HttpRequestMessage(HttpMethod.Post, url) { Content = new StringContent(request.ToString(), RequestEncoding, "application/json") }))
            {
                if (!response.IsSuccessStatusCode)
                {
                    // The request is serialized again here so the error report carries the same
                    // JSON that was sent.
                    await OnRequestError(response, url, request.ToString());
                }
            }
        }

        public async Task DeleteGroupMember(string groupId, string memberId)
        {
            await DeleteMember("/groups/" + groupId, memberId);
        }

        /// <summary>
        /// With uri "/groups/g1" and memberId "u1", this deletes "/groups/g1/members/u1/$ref",
        /// which removes the membership link rather than the user object.
        /// </summary>
        private async Task DeleteMember(string uri, string memberId)
        {
            await Delete(uri + "/members/" + memberId + "/$ref");
        }

        public async Task DeleteGroupOwner(string groupId, string ownerId)
        {
            await DeleteOwner("/groups/" + groupId, ownerId);
        }

        /// <summary>
        /// Builds the same $ref form under "/owners/" to drop only the ownership link.
        /// </summary>
        private async Task DeleteOwner(string uri, string ownerId)
        {
            await Delete(uri + "/owners/" + ownerId + "/$ref");
        }

        public async Task AddGroupToFavorite(string groupId)
        {
            await AddFavorite("/groups/" + groupId);
        }

        /// <summary>
        /// Invokes the addFavorite action with a POST that has no content.
        /// </summary>
        private async Task AddFavorite(string uri)
        {
            string url = _serviceRootUrl + uri + "/addFavorite";

            using (HttpResponseMessage response = await SendAsync(new HttpRequestMessage(HttpMethod.Post, url)))
            {
                if (!response.IsSuccessStatusCode)
                {
                    await OnRequestError(response, url, null);
                }
            }
        }
        #endregion

        #region Files
        public async Task<AsyncJobStatus> GetStatusReport(string uri)
        {
            return await GetStatusReportAsync(uri);
        }

        /// <summary>
        /// The uri is used as given, without the service root, so it must already be an absolute
        /// URL.
        /// </summary>
        private async Task<AsyncJobStatus> GetStatusReportAsync(string uri)
        {
            using (HttpResponseMessage response = await SendAsync(new HttpRequestMessage(HttpMethod.Get, uri)))
            {
                if (!response.IsSuccessStatusCode)
                {
                    await OnRequestError(response, uri, null);
                }

                // The cast assumes the response body is a top-level JSON object. A null parse
                // result yields null rather than a status.
                JsonObject responseDocument = (JsonObject)new JsonParser(await response.Content.ReadAsStringAsync()).Parse();

                if (responseDocument == null)
                {
                    return null;
                }

                return new AsyncJobStatus(responseDocument);
            }
        }

        #region Follow
        public async Task<DriveItem> FollowDriveItem(string itemId)
        {
            return await Follow(itemId, null);
        }

        public async Task<DriveItem> FollowDriveItem(string itemId, ResourceId resourceId)
        {
            return await Follow(itemId, resourceId);
        }

        private async Task<DriveItem> Follow(string itemId, ResourceId resourceId)
        {
            // A null resourceId falls back to "/me": itemId "abc" gives
            // root+"/me/drive/items/abc/follow".
            string resourcePath = resourceId != null ? resourceId.Path : "/me";
            string url = _serviceRootUrl + resourcePath + "/drive/items/" + itemId + "/follow";

            using (HttpResponseMessage response = await SendAsync(new HttpRequestMessage(HttpMethod.Post, url)))
            {
                if (!response.IsSuccessStatusCode)
                {
                    await OnRequestError(response, url, null);
                }

                // The parsed response body becomes the returned DriveItem.
                JsonObject responseDocument = (JsonObject)new JsonParser(await response.Content.ReadAsStringAsync()).Parse();

                if (responseDocument == null)
                {
                    return null;
                }

                return new DriveItem(responseDocument);
            }
        }
        #endregion

        #region CheckIn/CheckOut
        public async Task CheckInDriveItem(string itemId)
        {
            // Always passes null, so this overload checks items in only on the "/me" drive.
            await CheckIn(itemId, null);
        }

        private async Task CheckIn(string itemId, ResourceId resourceId)
        {
            string resourcePath = resourceId != null ? resourceId.Path : "/me";
            // Same URL scheme as Follow but targets the checkin action and reads no response body.
            string url = _serviceRootUrl + resourcePath + "/drive/items/" + itemId + "/checkin";

            using (HttpResponseMessage response = await SendAsync(new HttpRequestMessage(HttpMethod.Post, url)))
            {
                if (!response.IsSuccessStatusCode)
                {
                    await OnRequestError(response, url, null);
                }
            }
        }
        #endregion
        #endregion
    }
}
