using System;
using System.IO;
using System.Net.Http;
using System.Threading.Tasks;
using Independentsoft.Graph.Teams;
using Independentsoft.Graph.Users;

namespace Independentsoft.Graph
{
    public partial class GraphClient
    {
        public async Task CreateGroupMember(string groupId, string userId)
        {
            await CreateGroupMemberInternal(groupId, userId).ConfigureAwait(false);
        }

        private async Task CreateGroupMemberInternal(string groupId, string userId)
        {
            if (groupId == null)
            {
                throw new ArgumentNullException(nameof(groupId));
            }

            if (userId == null)
            {
                throw new ArgumentNullException(nameof(userId));
            }

            string path = GetGroupsPath(groupId) + "/members/$ref";
            string requestBody = "{ \"@odata.id\":\"" + odataBaseUrl + "/users/" + userId + "\"}";

            using (HttpRequestMessage requestMessage = new HttpRequestMessage(HttpMethod.Post, path))
            {
                requestMessage.Content = new StringContent(requestBody, RequestEncoding, ContentTypes.ApplicationJson);

                using (HttpResponseMessage responseMessage = await SendRequest(requestMessage).ConfigureAwait(false))
                {
                    if (!responseMessage.IsSuccessStatusCode)
                    {
                        await ProcessErrorMessage(responseMessage, path, requestBody).ConfigureAwait(false);
                    }
                }
            }
        }

        public async Task AddGroupOwner(string groupId)
        {
            await AddGroupOwner(groupId, new UserId()).ConfigureAwait(false);
        }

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

            string path = GetGroupsPath(groupId) + "/owners/$ref";
            string requestBody = "{ \"@odata.id\":\"" + GetUserODataId(userId) + "\"}";

            using (HttpRequestMessage requestMessage = new HttpRequestMessage(HttpMethod.Post, path))
            {
                requestMessage.Content = new StringContent(requestBody, RequestEncoding, ContentTypes.ApplicationJson);

                using (HttpResponseMessage responseMessage = await SendRequest(requestMessage).ConfigureAwait(false))
                {
                    if (!responseMessage.IsSuccessStatusCode)
                    {
                        await ProcessErrorMessage(responseMessage, path, requestBody).ConfigureAwait(false);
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

            string path = GetGroupsPath(groupId) + "/addFavorite";

            using (HttpRequestMessage requestMessage = new HttpRequestMessage(HttpMethod.Post, path))
            {
                using (HttpResponseMessage responseMessage = await SendRequest(requestMessage).ConfigureAwait(false))
                {
                    if (!responseMessage.IsSuccessStatusCode)
                    {
                        await ProcessErrorMessage(responseMessage, path, null).ConfigureAwait(false);
                    }
                }
            }
        }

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

            string path = GetTeamsPath(teamId) + "/members";
            string requestBody = member.ToJson();

            using (HttpRequestMessage requestMessage = new HttpRequestMessage(HttpMethod.Post, path))
            {
                requestMessage.Content = new StringContent(requestBody, RequestEncoding, ContentTypes.ApplicationJson);

                using (HttpResponseMessage responseMessage = await httpClient.SendAsync(requestMessage).ConfigureAwait(false))
                {
                    if (!responseMessage.IsSuccessStatusCode)
                    {
                        await ProcessErrorMessage(responseMessage, path, requestBody).ConfigureAwait(false);
                    }

                    using (Stream stream = await responseMessage.Content.ReadAsStreamAsync().ConfigureAwait(false))
                    {
                        return new ConversationMember(stream);
                    }
                }
            }
        }
    }
}
