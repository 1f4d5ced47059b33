using System;
using System.Threading;
using System.Threading.Tasks;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Xml.Serialization;
using System.Collections.Generic;
using System.Linq;
using Independentsoft.Graph.Contacts;
using Independentsoft.Graph.Users;
using Independentsoft.Graph.Files;
using Independentsoft.Graph.QueryOptions;
using Independentsoft.Graph.Teams;
using System.Text.RegularExpressions;

namespace Independentsoft.Graph
{
    /// <summary>
    /// Client for working with Office 365 Graph API.
    /// </summary>
    public partial class GraphClient
    {
        /// <summary>
        /// Creates a new team based on a group that already exists. When you use this method, you can specify only a subset of team properties. To create a team from a group, use Create new group.
        /// </summary>
        /// <param name="team">Team object that describes the team to create.</param>
        /// <param name="groupId">Specifying group id.</param>
        public async Task<Team> CreateTeamFromGroup(Team team, string groupId)
        {
            return await this.CreateTeamFromGroupCore(team, groupId).ConfigureAwait(false);
        }

        /// <summary>
        /// Creates a new team based on a group that already exists. When you use this method, you can specify only a subset of team properties. To create a team from a group, use Create new group.
        /// </summary>
        /// <param name="team">Team object that describes the team to create.</param>
        /// <param name="groupId">Specifying group id.</param>
        private async Task<Team> CreateTeamFromGroupCore(Team team, string groupId)
        {
            // groupId chooses both the path and the verb below: groups/{id}/team with PUT,
            // otherwise teams with POST.
            string url = (_serviceRootUrl + "/") + (groupId != null ? "groups/" + groupId + "/team" : "teams");
            string responseText = null;

            try
            {
                // InfiniteTimeSpan means WaitAsync adds no time limit of its own.
                responseText = await GetResponseStringAsync(groupId != null ? HttpMethod.Put : HttpMethod.Post, url, JsonUtility.Serialize(team), "application/json", "application/json", System.Threading.Timeout.InfiniteTimeSpan).ConfigureAwait(false);

                // An empty body with no recorded error is read as success without content, so the
                // input team is returned.
                if (String.IsNullOrEmpty(responseText))
                {
                    // lastException is instance state, so it can hold an error from an earlier
                    // call on this client.
                    if (lastException != null)
                    {
                        if (IsDeserializeError(lastException.Code))
                        {
                            return new Team();
                        }

                        // A stored error that is not a DeserializeError is cleared, and parsing
                        // goes on with the empty text.
                        ClearLastException();
                    }
                    else
                    {
                        return team;
                    }
                }

                Team createdTeam = JsonUtility.Deserialize<Team>(responseText);

                return createdTeam;
            }
            catch (GraphException gex)
            {
                // The error is recorded so a later call that gets an empty body can inspect it.
                SetLastException(gex);

                // A DeserializeError gives an empty Team. Any other GraphException, and any other
                // exception, ends at the null return.
                if (IsDeserializeError(gex.Code))
                {
                    return new Team();
                }
            }
            catch (Exception ex)
            {
                
            }

            // Null here means the call failed with something other than a DeserializeError.
            return null;
        }

        /// <summary>
        /// Delete the specified team.
        /// </summary>
        /// <param name="teamId">Specifying team id.</param>
        public async Task DeleteTeam(string teamId)
        {
            // The team id is used as a group id; the team is deleted through the groups path.
            string url = (_serviceRootUrl + "/") + "groups/" + teamId;

            try
            {
                await GetResponseStringAsync(HttpMethod.Delete, url, System.Threading.Timeout.InfiniteTimeSpan).ConfigureAwait(false);
            }
            catch (GraphException gex)
            {
                SetLastException(gex);
                // Unlike the read methods, delete rethrows after recording the error.
                throw;
            }
        }

        /// <summary>
        /// Returns all Microsoft Teams, based on groups that are both unified and teams-enabled.
        /// </summary>
        public async Task<GetTeamsResponse> GetTeams()
        {
            return await this.GetTeamsCore(null).ConfigureAwait(false);
        }

        /// <summary>
        /// Returns all Microsoft Teams, based on groups that are both unified and teams-enabled.
        /// </summary>
        /// <param name="nextLink">Link to next page of results returned.</param>
        public async Task<GetTeamsResponse> GetTeams(string nextLink)
        {
            return await this.GetTeamsCore(nextLink).ConfigureAwait(false);
        }

        /// <summary>
        /// Returns all Microsoft Teams, based on groups that are both unified and teams-enabled.
        /// </summary>
        /// <param name="nextLink">Link to next page of results returned.</param>
        private async Task<GetTeamsResponse> GetTeamsCore(string nextLink)
        {
            string url = (_serviceRootUrl + "/") + "teams";

            // A nextLink replaces the whole URL, so it must be the absolute link returned with an
            // earlier page.
            if (!String.IsNullOrEmpty(nextLink))
            {
                url = nextLink;
            }

            try
            {
                string responseText = await GetResponseStringAsync(HttpMethod.Get, url).ConfigureAwait(false);

                if (String.IsNullOrEmpty(responseText))
                {
                    if (lastException != null)
                    {
                        if (IsDeserializeError(lastException.Code))
                        {
                            return new GetTeamsResponse();
                        }

                        ClearLastException();
                    }
                    else
                    {
                        // An empty body yields an empty response object rather than null.
                        return new GetTeamsResponse();
                    }
                }

                GetTeamsResponse response = JsonUtility.Deserialize<GetTeamsResponse>(responseText);

                return response;
            }
            catch (GraphException gex)
            {
                SetLastException(gex);

                if (IsDeserializeError(gex.Code))
                {
                    return new GetTeamsResponse();
                }
            }
            catch (Exception ex)
            {
               
            }

            // Null is returned only after an exception that is not a DeserializeError.
            return null;
        }

        /// <summary>
        /// Add a member to a team.
        /// </summary>
        /// <param name="teamId">Specifying team id.</param>
        /// <param name="member">User, Group, or ServicePrincipal object to add to team.</param>
        public async Task<ConversationMember> AddTeamMember(string teamId, ConversationMember member)
        {
            return await this.AddTeamMemberCore(teamId, member).ConfigureAwait(false);
        }

        /// <summary>
        /// Add a member to a team.
        /// </summary>
        /// <param name="teamId">Specifying team id.</param>
        /// <param name="member">User, Group, or ServicePrincipal object to add to team.</param>
        private async Task<ConversationMember> AddTeamMemberCore(string teamId, ConversationMember member)
        {
            string url = (_serviceRootUrl + "/") + "teams/" + teamId + "/members";
            string json = JsonUtility.Serialize(member);

            try
            {
                string responseText = await GetResponseStringAsync(HttpMethod.Post, url, json, "application/json", "application/json", System.Threading.Timeout.InfiniteTimeSpan).ConfigureAwait(false);

                if (String.IsNullOrEmpty(responseText))
                {
                    if (lastException != null)
                    {
                        if (IsDeserializeError(lastException.Code))
                        {
                            // With no usable body, the member that was sent is echoed back as the
                            // result.
                            return member;
                        }

                        ClearLastException();
                    }
                    else
                    {
                        return member;
                    }
                }

                ConversationMember responseMember = JsonUtility.Deserialize<ConversationMember>(responseText);

                return responseMember;
            }
            catch (GraphException gex)
            {
                SetLastException(gex);

                if (IsDeserializeError(gex.Code))
                {
                    return member;
                }
            }
            catch (Exception ex)
            {
                
            }

            return null;
        }

        /// <summary>
        /// Update a team member role.
        /// </summary>
        /// <param name="teamId">Specifying team id.</param>
        /// <param name="member">User, Group, or ServicePrincipal object to add to team.</param>
        public async Task<ConversationMember> UpdateTeamMember(string teamId, ConversationMember member)
        {
            return await this.UpdateTeamMemberCore(teamId, member).ConfigureAwait(false);
        }

        /// <summary>
        /// Update a team member role.
        /// </summary>
        /// <param name="teamId">Specifying team id.</param>
        /// <param name="member">User, Group, or ServicePrincipal object to add to team.</param>
        private async Task<ConversationMember> UpdateTeamMemberCore(string teamId, ConversationMember member)
        {
            // member must not be null; its Id selects the membership to update.
            string url = (_serviceRootUrl + "/") + "teams/" + teamId + "/members/" + member.Id;

            // The body is built by hand and carries only the type and the roles. A null Roles is
            // sent as {"@odata.type": "...", "roles": []}.
            string json = "{\"@odata.type\": \"#microsoft.graph.aadUserConversationMember\",\"roles\": ";

            if (member.Roles != null)
            {
                json += JsonUtility.Serialize(member.Roles);
            }
            else
            {
                json += "[]";
            }

            json += "}";

            try
            {
                // PATCH has no HttpMethod constant here, so it is created by name. This overload
                // sends no Accept header.
                string responseText = await GetResponseStringAsync(new HttpMethod("PATCH"), url, json, "application/json", System.Threading.Timeout.InfiniteTimeSpan).ConfigureAwait(false);

                if (String.IsNullOrEmpty(responseText))
                {
                    if (lastException != null)
                    {
                        if (IsDeserializeError(lastException.Code))
                        {
                            return member;
                        }

                        ClearLastException();
                    }
                    else
                    {
                        return member;
                    }
                }

                ConversationMember responseMember = JsonUtility.Deserialize<ConversationMember>(responseText);

                return responseMember;
            }
            catch (GraphException gex)
            {
                SetLastException(gex);

                if (IsDeserializeError(gex.Code))
                {
                    return member;
                }
            }
            catch (Exception ex)
            {
                
            }

            return null;
        }

        /// <summary>
        /// Retrieve the properties and relationships of a conversationMember object. This operation returns the properties of the member, including the user ID and the user's roles.
        /// </summary>
        /// <param name="teamId">Specifying team id.</param>
        /// <param name="memberId">Specifying member id.</param>
        public async Task<ConversationMember> GetTeamMember(string teamId, string memberId)
        {
            return await this.GetTeamMemberCore(teamId, memberId).ConfigureAwait(false);
        }

        /// <summary>
        /// Retrieve the properties and relationships of a conversationMember object. This operation returns the properties of the member, including the user ID and the user's roles.
        /// </summary>
        /// <param name="teamId">Specifying team id.</param>
        /// <param name="memberId">Specifying member id.</param>
        private async Task<ConversationMember> GetTeamMemberCore(string teamId, string memberId)
        {
            string url = (_serviceRootUrl + "/") + "teams/" + teamId + "/members/" + memberId;

            try
            {
                string responseText = await GetResponseStringAsync(HttpMethod.Get, url).ConfigureAwait(false);

                if (String.IsNullOrEmpty(responseText))
                {
                    if (lastException != null)
                    {
                        if (IsDeserializeError(lastException.Code))
                        {
                            // GetTeamMember returns null for an empty body, a DeserializeError and
                            // other failures alike, so callers cannot tell these apart.
                            return null;
                        }

                        ClearLastException();
                    }
                    else
                    {
                        return null;
                    }
                }

                ConversationMember responseMember = JsonUtility.Deserialize<ConversationMember>(responseText);

                return responseMember;
            }
            catch (GraphException gex)
            {
                SetLastException(gex);

                if (IsDeserializeError(gex.Code))
                {
                    return null;
                }
            }
            catch (Exception ex)
            {
                
            }

            return null;
        }

        /// <summary>
        /// Delete a conversationMember from a team.
        /// </summary>
        /// <param name="teamId">Specifying team id.</param>
        /// <param name="memberId">Specifying member id.</param>
        public async Task DeleteTeamMember(string teamId, string memberId)
        {
            await this.DeleteTeamMemberCore(teamId, memberId).ConfigureAwait(false);
        }

        /// <summary>
        /// Delete a conversationMember from a team.
        /// </summary>
        /// <param name="teamId">Specifying team id.</param>
        /// <param name="memberId">Specifying member id.</param>
        private async Task DeleteTeamMemberCore(string teamId, string memberId)
        {
            string url = (_serviceRootUrl + "/") + "teams/" + teamId + "/members/" + memberId;

            try
            {
                await GetResponseStringAsync(HttpMethod.Delete, url, System.Threading.Timeout.InfiniteTimeSpan).ConfigureAwait(false);
            }
            catch (GraphException gex)
            {
                SetLastException(gex);
                // The error is recorded and then rethrown, so callers see the failure.
                throw;
            }
        }

        /// <summary>
        /// Get the teams in Microsoft Teams that the user is a direct member of.
        /// </summary>
        public async Task<IList<Team>> GetJoinedTeams()
        {
            // The cast selects the string overload; a null string falls back to /me.
            return await this.GetJoinedTeams((string)null).ConfigureAwait(false);
        }

        /// <summary>
        /// Get the teams in Microsoft Teams that the user is a direct member of.
        /// </summary>
        /// <param name="userId">Specify user id or userPrincipalName.</param>
        public async Task<IList<Team>> GetJoinedTeams(string userId)
        {
            string url = (_serviceRootUrl + "/") + "me/joinedTeams";

            // An empty string also falls back to /me. The UserId overload falls back only on null.
            if (!String.IsNullOrEmpty(userId))
            {
                url = (_serviceRootUrl + "/") + "users/" + userId + "/joinedTeams";
            }            

            try
            {
                string responseText = await GetResponseStringAsync(HttpMethod.Get, url).ConfigureAwait(false);

                if (String.IsNullOrEmpty(responseText))
                {
                    if (lastException != null)
                    {
                        if (IsDeserializeError(lastException.Code))
                        {
                            return new List<Team>();
                        }

                        ClearLastException();
                    }
                    else
                    {
                        return new List<Team>();
                    }
                }

                ValueResponse<Team> response = JsonUtility.Deserialize<ValueResponse<Team>>(responseText);

                // The Value list is returned as deserialized, without a copy or a null check.
                return response.Value;
            }
            catch (GraphException gex)
            {
                SetLastException(gex);

                if (IsDeserializeError(gex.Code))
                {
                    return new List<Team>();
                }
            }
            catch (Exception ex)
            {
                
            }

            return null;
        }

        /// <summary>
        /// Get the teams in Microsoft Teams that the user is a direct member of.
        /// </summary>
        /// <param name="userId">Specify user id or userPrincipalName.</param>
        public async Task<IList<Team>> GetJoinedTeams(UserId userId)
        {
            return await this.GetJoinedTeamsCore(userId).ConfigureAwait(false);
        }

        /// <summary>
        /// Get the teams in Microsoft Teams that the user is a direct member of.
        /// </summary>
        /// <param name="userId">Specify user id or userPrincipalName.</param>
        private async Task<IList<Team>> GetJoinedTeamsCore(UserId userId)
        {
            string url = (_serviceRootUrl + "/") + "me/joinedTeams";

            if (userId != null)
            {
                // userId.Path supplies its own leading separator, so no "/" is added after the
                // root.
                url = _serviceRootUrl + userId.Path + "/joinedTeams";
            }            

            try
            {
                string responseText = await GetResponseStringAsync(HttpMethod.Get, url).ConfigureAwait(false);

                if (String.IsNullOrEmpty(responseText))
                {
                    if (lastException != null)
                    {
                        if (IsDeserializeError(lastException.Code))
                        {
                            return new List<Team>();
                        }

                        ClearLastException();
                    }
                    else
                    {
                        return new List<Team>();
                    }
                }

                ValueResponse<Team> response = JsonUtility.Deserialize<ValueResponse<Team>>(responseText);

                // The Value list is returned as deserialized.
                return response.Value;
            }
            catch (GraphException gex)
            {
                SetLastException(gex);

                if (IsDeserializeError(gex.Code))
                {
                    return new List<Team>();
                }
            }
            catch (Exception ex)
            {
                
            }

            return null;
        }

        /// <summary>
        /// The roster of conversationMember objects.
        /// </summary>
        /// <param name="teamId">Specifying team id.</param>
        public async Task<IList<ConversationMember>> GetTeamMembers(string teamId)
        {
            return await this.GetTeamMembersCore(teamId, null).ConfigureAwait(false);
        }

        /// <summary>
        /// The roster of conversationMember objects.
        /// </summary>
        /// <param name="teamId">Specifying team id.</param>
        /// <param name="query">Query to filter requested members.</param>
        public async Task<IList<ConversationMember>> GetTeamMembers(string teamId, Query query)
        {
            return await this.GetTeamMembersCore(teamId, query).ConfigureAwait(false);
        }

        /// <summary>
        /// The roster of conversationMember objects.
        /// </summary>
        /// <param name="teamId">Specifying team id.</param>
        /// <param name="query">Query to filter requested members.</param>
        private async Task<IList<ConversationMember>> GetTeamMembersCore(string teamId, Query query)
        {
            string url = (_serviceRootUrl + "/") + "teams/" + teamId + "/members";

            if (query != null)
            {
                url = url + query.ToString();
            }

            try
            {
                string responseText = await GetResponseStringAsync(HttpMethod.Get, url).ConfigureAwait(false);

                if (String.IsNullOrEmpty(responseText))
                {
                    if (lastException != null)
                    {
                        if (IsDeserializeError(lastException.Code))
                        {
                            return new List<ConversationMember>();
                        }

                        ClearLastException();
                    }
                    else
                    {
                        return new List<ConversationMember>();
                    }
                }

                ValueResponse<ConversationMember> response = JsonUtility.Deserialize<ValueResponse<ConversationMember>>(responseText);

                // Only the page held in this one response is returned.
                return response.Value;
            }
            catch (GraphException gex)
            {
                SetLastException(gex);

                if (IsDeserializeError(gex.Code))
                {
                    return new List<ConversationMember>();
                }
            }
            catch (Exception ex)
            {
                
            }

            return null;
        }

        /// <summary>
        /// Schedule a new online meeting.
        /// </summary>
        /// <param name="onlineMeeting">The OnlineMeeting object that we want to create.</param>
        public async Task<OnlineMeeting> CreateOnlineMeeting(OnlineMeeting onlineMeeting)
        {
            // A default-constructed UserId is passed in place of a specific user.
            return await this.CreateOnlineMeetingCore(onlineMeeting, new UserId()).ConfigureAwait(false);
        }

        /// <summary>
        /// Schedule a new onlineMeeting.
        /// </summary>
        /// <param name="onlineMeeting">The OnlineMeeting object that we want to create.</param>
        /// <param name="userId">Specify user id or userPrincipalName.</param>
        public async Task<OnlineMeeting> CreateOnlineMeeting(OnlineMeeting onlineMeeting, string userId)
        {
            return await this.CreateOnlineMeetingCore(onlineMeeting, new UserId(userId)).ConfigureAwait(false);
        }
    

        /// <summary>
        /// One field is shared by all calls on this client; the Set and Clear helpers below write
        /// it.
        /// </summary>
        private GraphException lastException;

        private void SetLastException(GraphException exception)
        {
            lastException = exception;
        }

        private void ClearLastException()
        {
            lastException = null;
        }

        /// <summary>
        /// Exact, case-sensitive match on the error code.
        /// </summary>
        private static bool IsDeserializeError(string code)
        {
            return code == "DeserializeError";
        }

        private async Task<string> GetResponseStringAsync(HttpMethod method, string url)
        {
            // No body, no Accept header and no extra time limit.
            return await GetResponseStringAsync(method, url, null, null, null, System.Threading.Timeout.InfiniteTimeSpan).ConfigureAwait(false);
        }

        private async Task<string> GetResponseStringAsync(HttpMethod method, string url, TimeSpan timeout)
        {
            return await GetResponseStringAsync(method, url, null, null, null, timeout).ConfigureAwait(false);
        }

        private async Task<string> GetResponseStringAsync(HttpMethod method, string url, string body, string contentType, TimeSpan timeout)
        {
            // A body with a content type but no Accept header.
            return await GetResponseStringAsync(method, url, body, contentType, null, timeout).ConfigureAwait(false);
        }

        private async Task<string> GetResponseStringAsync(HttpMethod method, string url, string body, string contentType, string accept, TimeSpan timeout)
        {
            using (HttpRequestMessage request = new HttpRequestMessage(method, url))
            {
                if (body != null)
                {
                    // Content is attached only when a body is given; contentType then names its
                    // media type.
                    request.Content = new StringContent(body, RequestEncoding, contentType);
                }

                if (accept != null)
                {
                    // The Accept header is added only when a value is given.
                    request.Headers.Accept.Add(new MediaTypeWithQualityHeaderValue(accept));
                }

                // Once the timeout elapses, WaitAsync throws TimeoutException without cancelling
                // the send. InfiniteTimeSpan never times out.
                using (HttpResponseMessage response = await SendAsync(request).WaitAsync(timeout).ConfigureAwait(false))
                {
                    if (!response.IsSuccessStatusCode)
                    {
                        // If OnRequestError returns rather than throws, the error body is read
                        // below and returned like a normal one.
                        await OnRequestError(response, url, body).ConfigureAwait(false);
                    }

                    return await response.Content.ReadAsStringAsync().ConfigureAwait(false);
                }
            }
        }
    }
}
