/*
 * Adds users to Graph groups as members or owners, marks a group as a favorite, and adds a member
 * to a team, all as POST requests against _serviceRootUrl. Each public method forwards to a
 * private Internal method. That method rejects null arguments, builds the request path by joining
 * _serviceRootUrl with the ids, and sends it through SendAsync. A response that is not a success
 * goes to OnRequestError along with the path and body. Group membership and ownership send OData
 * $ref bodies that hold the user's absolute URL, while the team call serializes the member and
 * parses the reply back into a ConversationMember.
 */
using System;
using System.IO;
using System.Net.Http;
using System.Threading.Tasks;
using Independentsoft.Json.Parser;
using Independentsoft.Graph.Teams;
using Independentsoft.Graph.Users;

namespace Independentsoft.Graph
{
    public partial class GraphClient
    {
        /// <summary>
        /// Returns no value; the public wrapper exists only so every operation has the same
        /// public-to-Internal shape.
        /// </summary>
        public async Task CreateGroupMember(string groupId, string userId)
        {
            await CreateGroupMemberInternal(groupId, userId).ConfigureAwait(false);
        }

        private async Task CreateGroupMemberInternal(string groupId, string userId)
        {
            // These checks run inside an async method, so the ArgumentNullException is stored in
            // the returned task and surfaces when the caller awaits it, not at call time.
            if (groupId == null)
            {
                throw new ArgumentNullException(nameof(groupId));
            }

            if (userId == null)
            {
                throw new ArgumentNullException(nameof(userId));
            }

            // The $ref segment addresses the membership link itself, so this POST links an
            // existing user rather than creating one; for groupId "g1" the path is the service
            // root followed by "/groups/g1/members/$ref".
            string path = _serviceRootUrl + "/groups/" + groupId + "/members/$ref";
            // For userId "u1" the body is {"@odata.id":"<root>/users/u1"}, where <root> is the
            // same _serviceRootUrl used for the path.
            string requestBody = "{ \"@odata.id\":\"" + _serviceRootUrl + "/users/" + userId + "\"}";

            using (HttpRequestMessage requestMessage = new HttpRequestMessage(HttpMethod.Post, path))
            {
                requestMessage.Content = new StringContent(requestBody, RequestEncoding, "application/json");

                // The response is disposed when the block ends; a success response is not read at
                // all.
                using (HttpResponseMessage responseMessage = await SendAsync(requestMessage).ConfigureAwait(false))
                {
                    if (!responseMessage.IsSuccessStatusCode)
                    {
                        await OnRequestError(responseMessage, path, requestBody).ConfigureAwait(false);
                    }
                }
            }
        }

        /// <summary>
        /// Passes a UserId built with no argument, so the owner added is whatever that instance's
        /// Path names.
        /// </summary>
        public async Task AddGroupOwner(string groupId)
        {
            await AddGroupOwner(groupId, new UserId()).ConfigureAwait(false);
        }

        /// <summary>
        /// Wraps the string in a UserId so that all three overloads reach the same
        /// AddGroupOwnerInternal.
        /// </summary>
        public async Task AddGroupOwner(string groupId, string userId)
        {
            await AddGroupOwner(groupId, new UserId(userId)).ConfigureAwait(false);
        }

        public async Task AddGroupOwner(string groupId, UserId userId)
        {
            await AddGroupOwnerInternal(groupId, userId).ConfigureAwait(false);
        }

        private async Task AddGroupOwnerInternal(string groupId, UserId userId)
        {
            if (groupId == null)
            {
                throw new ArgumentNullException(nameof(groupId));
            }

            if (userId == null)
            {
                throw new ArgumentNullException(nameof(userId));
            }

            string path = _serviceRootUrl + "/groups/" + groupId + "/owners/$ref";
            // Unlike the member call, the user part of the URL comes from UserId.Path and is
            // appended directly to _serviceRootUrl.
            string requestBody = "{ \"@odata.id\":\"" + _serviceRootUrl + userId.Path + "\"}";

            using (HttpRequestMessage requestMessage = new HttpRequestMessage(HttpMethod.Post, path))
            {
                requestMessage.Content = new StringContent(requestBody, RequestEncoding, "application/json");

                using (HttpResponseMessage responseMessage = await SendAsync(requestMessage).ConfigureAwait(false))
                {
                    if (!responseMessage.IsSuccessStatusCode)
                    {
                        await OnRequestError(responseMessage, path, requestBody).ConfigureAwait(false);
                    }
                }
            }
        }

        public async Task AddGroupToFavorites(string groupId)
        {
            await AddGroupToFavoritesInternal(groupId).ConfigureAwait(false);
        }

        private async Task AddGroupToFavoritesInternal(string groupId)
        {
            if (groupId == null)
            {
                throw new ArgumentNullException(nameof(groupId));
            }

            // addFavorite takes no body, so no Content is set and null is passed to OnRequestError
            // as the body.
            string path = _serviceRootUrl + "/groups/" + groupId + "/addFavorite";

            using (HttpRequestMessage requestMessage = new HttpRequestMessage(HttpMethod.Post, path))
            {
                using (HttpResponseMessage responseMessage = await SendAsync(requestMessage).ConfigureAwait(false))
                {
                    if (!responseMessage.IsSuccessStatusCode)
                    {
                        await OnRequestError(responseMessage, path, null).ConfigureAwait(false);
                    }
                }
            }
        }

        /// <summary>
        /// Returns the member as the service describes it after creation, not the object that was
        /// passed in.
        /// </summary>
        public async Task<ConversationMember> CreateTeamMember(string teamId, ConversationMember member)
        {
            return await CreateTeamMemberInternal(teamId, member).ConfigureAwait(false);
        }

        private async Task<ConversationMember> CreateTeamMemberInternal(string teamId, ConversationMember member)
        {
            if (teamId == null)
            {
                throw new ArgumentNullException(nameof(teamId));
            }

            if (member == null)
            {
                throw new ArgumentNullException(nameof(member));
            }

            string path = _serviceRootUrl + "/teams/" + teamId + "/members";
            // ToCreateJson supplies the whole creation payload, so the fields sent are the ones
            // that method chooses from member.
            string requestBody = member.ToCreateJson();

            using (HttpRequestMessage requestMessage = new HttpRequestMessage(HttpMethod.Post, path))
            {
                requestMessage.Content = new StringContent(requestBody, RequestEncoding, "application/json");

                using (HttpResponseMessage responseMessage = await SendAsync(requestMessage).ConfigureAwait(false))
                {
                    if (!responseMessage.IsSuccessStatusCode)
                    {
                        await OnRequestError(responseMessage, path, requestBody).ConfigureAwait(false);
                    }

                    using (Stream stream = await responseMessage.Content.ReadAsStreamAsync().ConfigureAwait(false))
                    {
                        // The cast to JsonObject throws InvalidCastException if the parser yields
                        // a value of another kind.
                        return new ConversationMember((JsonObject)new JsonParser(new StreamReader(stream)).Parse());
                    }
                }
            }
        }
    }
}
