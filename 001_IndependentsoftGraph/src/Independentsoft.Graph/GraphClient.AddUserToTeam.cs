/*
 * Adds a member to a team by POSTing the given conversation member to the team's members
 * collection and returning the member parsed from the response. The public method only awaits the
 * private core. The core checks its arguments, converts the member's user id with GetFlowUserId,
 * and serializes the member with ToCreateJson. It then sends the request through SendAsync. A
 * successful response is parsed into a new ConversationMember, and any other status is passed to
 * OnRequestError.
 */
using System;
using System.IO;
using System.Net.Http;
using System.Threading.Tasks;
using Independentsoft.Json.Parser;

namespace Independentsoft.Graph
{
    public partial class GraphClient
    {
        public async Task<Teams.ConversationMember> AddUserToTeam(string teamId, string conversationMemberId, Teams.ConversationMember conversationMember)
        {
            return await AddUserToTeamCore(teamId, conversationMemberId, conversationMember).ConfigureAwait(false);
        }

        private async Task<Teams.ConversationMember> AddUserToTeamCore(string teamId, string conversationMemberId, Teams.ConversationMember conversationMember)
        {
            // All three arguments must be non-null, including conversationMemberId, although it is
            // not used to build the request.
            if (teamId == null)
            {
                throw new ArgumentNullException(nameof(teamId));
            }

            if (conversationMemberId == null)
            {
                throw new ArgumentNullException(nameof(conversationMemberId));
            }

            if (conversationMember == null)
            {
                throw new ArgumentNullException(nameof(conversationMember));
            }

            if (conversationMember != null)
            {
                if (conversationMember.UserId != null)
                {
                    // Overwrites UserId on the caller's own object, so the converted id remains on
                    // it after the call and is converted again if the object is reused.
                    conversationMember.UserId = GetFlowUserId(conversationMember.UserId);
                }
            }

            // teamId is concatenated as given, so "abc" yields the root followed by
            // "/teams/abc/members".
            string serviceUrl = _serviceRootUrl + "/teams/" + teamId + "/members";
            string content = conversationMember.ToCreateJson();
            Teams.ConversationMember result = null;

            using (HttpRequestMessage requestMessage = new HttpRequestMessage(HttpMethod.Post, serviceUrl))
            {
                requestMessage.Content = new StringContent(content, RequestEncoding, "application/json");

                using (HttpResponseMessage responseMessage = await SendAsync(requestMessage).ConfigureAwait(false))
                {
                    if (responseMessage.IsSuccessStatusCode)
                    {
                        using (Stream stream = await responseMessage.Content.ReadAsStreamAsync().ConfigureAwait(false))
                        {
                            JsonObject json = (JsonObject)new JsonParser(new StreamReader(stream)).Parse();

                            // If parsing yields null, result stays null and the method returns
                            // null.
                            if (json != null)
                            {
                                result = new Teams.ConversationMember(json);
                            }
                        }
                    }
                    else
                    {
                        // If OnRequestError returns without throwing, result is still null and the
                        // method returns null.
                        await OnRequestError(responseMessage, serviceUrl, content).ConfigureAwait(false);
                    }
                }
            }

            return result;
        }
    }
}
