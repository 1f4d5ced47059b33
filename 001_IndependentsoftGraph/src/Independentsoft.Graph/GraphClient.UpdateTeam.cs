/*
 * Sends PATCH requests that update a change-notification subscription, a team, or a team's
 * conversation member, and for the subscription and the member it builds the updated object from
 * the response. Each method follows the same path: check its arguments, build a URL from
 * _serviceRootUrl and the ids, serialise the object with ToUpdateJson, send it with SendAsync, and
 * on a non-success status await OnRequestError with the URL and payload. The team and member
 * updates go through private Impl methods that the public overloads call.
 */
using Independentsoft.Json.Parser;
using System;
using System.Collections.Generic;
using System.IO;
using System.Net.Http;
using System.Threading.Tasks;

namespace Independentsoft.Graph
{
    public partial class GraphClient
    {
        /// <summary>
        /// Returns the subscription parsed from the response body, or null if OnRequestError
        /// returns without throwing or the body parses to null.
        /// </summary>
        public async Task<Independentsoft.Graph.ChangeNotifications.Subscription> UpdateSubscription(Independentsoft.Graph.ChangeNotifications.Subscription subscription)
        {
            if (subscription == null)
            {
                throw new ArgumentNullException(nameof(subscription));
            }

            // A missing Id is reported as a NullReferenceException whose message is just the
            // member name, unlike the ArgumentNullException above.
            if (subscription.Id == null)
            {
                throw new NullReferenceException(nameof(subscription.Id));
            }

            string url = _serviceRootUrl + "/subscriptions/" + subscription.Id;
            // The payload is kept in a local so the same text can be passed to OnRequestError if
            // the request fails.
            string payload = subscription.ToUpdateJson();

            Independentsoft.Graph.ChangeNotifications.Subscription updatedSubscription = null;

            // HttpMethod has no built-in PATCH value, so the method is created from its name.
            using (HttpRequestMessage requestMessage = new HttpRequestMessage(new HttpMethod("PATCH"), url))
            {
                requestMessage.Content = new StringContent(payload, RequestEncoding, "application/json");
                using (HttpResponseMessage responseMessage = await SendAsync(requestMessage).ConfigureAwait(false))
                {
                    if (!responseMessage.IsSuccessStatusCode)
                    {
                        await OnRequestError(responseMessage, url, payload).ConfigureAwait(false);
                    }
                    else
                    {
                        using (Stream responseStream = await responseMessage.Content.ReadAsStreamAsync().ConfigureAwait(false))
                        {
                            // The parse result is cast straight to JsonObject, so a body whose top
                            // level is not a JSON object throws InvalidCastException.
                            JsonObject json = (JsonObject)new JsonParser(new StreamReader(responseStream)).Parse();

                            // A null parse result leaves updatedSubscription null instead of
                            // building an empty object.
                            if (json != null)
                            {
                                updatedSubscription = new Independentsoft.Graph.ChangeNotifications.Subscription(json);
                            }
                        }
                    }
                }
            }

            return updatedSubscription;
        }

        public async Task UpdateTeam(Independentsoft.Graph.Teams.Team team)
        {
            // The cast to IList<string> picks the two-argument overload and passes a null field
            // list.
            await UpdateTeam(team, (IList<string>)null).ConfigureAwait(false);
        }

        public async Task UpdateTeam(Independentsoft.Graph.Teams.Team team, IList<string> fields)
        {
            await UpdateTeamImpl(team, fields).ConfigureAwait(false);
        }

        private async Task UpdateTeamImpl(Independentsoft.Graph.Teams.Team team, IList<string> fields)
        {
            if (team == null)
            {
                throw new ArgumentNullException(nameof(team));
            }

            if (team.Id == null)
            {
                throw new NullReferenceException(nameof(team.Id));
            }

            string url = _serviceRootUrl + "/teams/" + team.Id;
            // The field list goes to ToUpdateJson unchanged, and the resulting payload is also
            // kept for OnRequestError.
            string payload = team.ToUpdateJson(fields);

            using (HttpRequestMessage requestMessage = new HttpRequestMessage(new HttpMethod("PATCH"), url))
            {
                requestMessage.Content = new StringContent(payload, RequestEncoding, "application/json");
                // Only the status code is checked; the response body is never read and nothing is
                // returned to the caller.
                using (HttpResponseMessage responseMessage = await SendAsync(requestMessage).ConfigureAwait(false))
                {
                    if (!responseMessage.IsSuccessStatusCode)
                    {
                        await OnRequestError(responseMessage, url, payload).ConfigureAwait(false);
                    }
                }
            }
        }

        public async Task<Independentsoft.Graph.Teams.ConversationMember> UpdateConversationMember(string teamId, Independentsoft.Graph.Teams.ConversationMember conversationMember)
        {
            return await UpdateConversationMemberImpl(teamId, conversationMember).ConfigureAwait(false);
        }

        private async Task<Independentsoft.Graph.Teams.ConversationMember> UpdateConversationMemberImpl(string teamId, Independentsoft.Graph.Teams.ConversationMember conversationMember)
        {
            if (teamId == null)
            {
                throw new ArgumentNullException(nameof(teamId));
            }

            if (conversationMember == null)
            {
                throw new ArgumentNullException(nameof(conversationMember));
            }

            // The member's Id is used as given. For example, with teamId "t1" and member Id "m1",
            // the URL becomes the service root followed by /teams/t1/members/m1.
            string url = _serviceRootUrl + "/teams/" + teamId + "/members/" + conversationMember.Id;
            string payload = conversationMember.ToUpdateJson();

            Independentsoft.Graph.Teams.ConversationMember updatedMember = null;

            using (HttpRequestMessage requestMessage = new HttpRequestMessage(new HttpMethod("PATCH"), url))
            {
                requestMessage.Content = new StringContent(payload, RequestEncoding, "application/json");
                using (HttpResponseMessage responseMessage = await SendAsync(requestMessage).ConfigureAwait(false))
                {
                    if (!responseMessage.IsSuccessStatusCode)
                    {
                        await OnRequestError(responseMessage, url, payload).ConfigureAwait(false);
                    }
                    else
                    {
                        using (Stream responseStream = await responseMessage.Content.ReadAsStreamAsync().ConfigureAwait(false))
                        {
                            JsonObject json = (JsonObject)new JsonParser(new StreamReader(responseStream)).Parse();

                            if (json != null)
                            {
                                updatedMember = new Independentsoft.Graph.Teams.ConversationMember(json);
                            }
                        }
                    }
                }
            }

            // The result is null when the request failed without an exception or the body parsed
            // to null.
            return updatedMember;
        }
    }
}
