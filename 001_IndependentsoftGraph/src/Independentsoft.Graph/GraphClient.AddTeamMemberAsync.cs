using System;
using System.IO;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Security.Cryptography;
using System.Threading.Tasks;
using Independentsoft.Json.Parser;
using Independentsoft.Graph.Users;
using Independentsoft.Graph.Teams;

namespace Independentsoft.Graph
{
    public partial class GraphClient
    {
        /// <summary>
        /// Add a member to a team.
        /// </summary>
        /// <param name="teamId">The unique identifier for the team called as group Id that owns the channel. Required.</param>
        /// <param name="member">The member object to be added. Required.</param>
        /// <returns>The created member object.</returns>
        public async Task<ConversationMember> AddTeamMemberAsync(String teamId, ConversationMember member)
        {
            if (teamId == null)
            {
                throw new ArgumentNullException(nameof(teamId));
            }

            if (member == null)
            {
                throw new ArgumentNullException(nameof(member));
            }

            if (member != null && member.UserId != null)
            {
                member.UserId = GetMemberUserId(member.UserId);
            }

            String requestUri = _serviceRootUrl + "/teams/" + Uri.EscapeDataString(teamId) + "/members";
            String payload = member.ToCreateJson();

            ConversationMember response = null;

            using (HttpRequestMessage requestMessage = new HttpRequestMessage(HttpMethod.Post, requestUri))
            {
                requestMessage.Content = new StringContent(payload, RequestEncoding, "application/json");
                using (HttpResponseMessage httpResponseMessage = await SendAsync(requestMessage).ConfigureAwait(false))
                {
                    if (httpResponseMessage.IsSuccessStatusCode)
                    {
                        using (Stream stream = await httpResponseMessage.Content.ReadAsStreamAsync().ConfigureAwait(false))
                        {
                            JsonObject jobj = (JsonObject)new JsonParser(new StreamReader(stream)).Parse();

                            if (jobj != null)
                            {
                                response = new ConversationMember(jobj);
                            }
                        }
                    }
                    else
                    {
                        await OnRequestError(httpResponseMessage, requestUri, payload).ConfigureAwait(false);
                    }
                }
            }

            return response;
        }
    

        private static String GetMemberUserId(String userId)
        {
            int index = userId.LastIndexOf("users", StringComparison.OrdinalIgnoreCase);

            if (index < 0)
            {
                return userId;
            }

            return userId.Substring(index + 5).Trim('/', '(', ')', '\'');
        }
    }
}
