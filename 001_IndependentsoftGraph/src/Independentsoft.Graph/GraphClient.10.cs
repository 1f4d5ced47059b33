using System;
using System.IO;
using System.Net.Http;
using System.Threading.Tasks;
using Independentsoft.Json.Parser;

namespace Independentsoft.Graph
{
    public partial class GraphClient
    {
        public async Task AcceptEvent(string eventId, string comment)
        {
            await AcceptEvent(eventId, true, comment, new Users.UserId()).ConfigureAwait(false);
        }

        public async Task AcceptEvent(string eventId, bool sendResponse, string comment)
        {
            await AcceptEvent(eventId, sendResponse, comment, new Users.UserId()).ConfigureAwait(false);
        }

        public async Task AcceptEvent(string eventId, Users.UserId userId)
        {
            await AcceptEvent(eventId, true, userId).ConfigureAwait(false);
        }

        public async Task AcceptEvent(string eventId, bool sendResponse, Users.UserId userId)
        {
            await AcceptEvent(eventId, sendResponse, null, userId).ConfigureAwait(false);
        }

        public async Task AcceptEvent(string eventId, bool sendResponse, string comment, string userId)
        {
            await AcceptEvent(eventId, sendResponse, comment, new Users.UserId(userId)).ConfigureAwait(false);
        }

        public async Task AcceptEvent(string eventId, bool sendResponse, string comment, Users.UserId userId)
        {
            await AcceptEventCore(eventId, sendResponse, comment, userId).ConfigureAwait(false);
        }

        private async Task AcceptEventCore(string eventId, bool sendResponse, string comment, Users.UserId userId)
        {
            if (eventId == null)
            {
                throw new ArgumentNullException(nameof(eventId));
            }

            string serviceUrl = BaseUrl(userId) + "/events/" + eventId + "/accept";
            string content = "{";

            if (comment != null)
            {
                content += JsonUtil.FormatProperty("\"comment\"", comment);
            }

            content += JsonUtil.FormatBooleanProperty("\"sendResponse\"", sendResponse);
            content = content.TrimEnd(',');
            content = content + "}";

            using (HttpRequestMessage requestMessage = new HttpRequestMessage(HttpMethod.Post, serviceUrl))
            {
                requestMessage.Content = new StringContent(content, RequestEncoding, "application/json");

                using (HttpResponseMessage responseMessage = await SendAndRetryAsync(requestMessage).ConfigureAwait(false))
                {
                    if (!responseMessage.IsSuccessStatusCode)
                    {
                        await ThrowExceptionAsync(responseMessage, serviceUrl, content).ConfigureAwait(false);
                    }
                }
            }
        }

        public async Task<Teams.ConversationMember> AddUserToTeam(string teamId, string conversationMemberId, Teams.ConversationMember conversationMember)
        {
            return await AddUserToTeamCore(teamId, conversationMemberId, conversationMember).ConfigureAwait(false);
        }

        private async Task<Teams.ConversationMember> AddUserToTeamCore(string teamId, string conversationMemberId, Teams.ConversationMember conversationMember)
        {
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
                    conversationMember.UserId = GetFlowUserId(conversationMember.UserId);
                }
            }

            string serviceUrl = GetTeamUrl(teamId, conversationMemberId) + "/members";
            string content = conversationMember.ToCreateJson();
            Teams.ConversationMember result = null;

            using (HttpRequestMessage requestMessage = new HttpRequestMessage(HttpMethod.Post, serviceUrl))
            {
                requestMessage.Content = new StringContent(content, RequestEncoding, "application/json");

                using (HttpResponseMessage responseMessage = await SendAndRetryAsync(requestMessage).ConfigureAwait(false))
                {
                    if (responseMessage.IsSuccessStatusCode)
                    {
                        using (Stream stream = await responseMessage.Content.ReadAsStreamAsync().ConfigureAwait(false))
                        {
                            JsonObject json = (JsonObject)new JsonParser(new StreamReader(stream)).Parse();

                            if (json != null)
                            {
                                result = new Teams.ConversationMember(json);
                            }
                        }
                    }
                    else
                    {
                        await ThrowExceptionAsync(responseMessage, serviceUrl, content).ConfigureAwait(false);
                    }
                }
            }

            return result;
        }
    }
}
