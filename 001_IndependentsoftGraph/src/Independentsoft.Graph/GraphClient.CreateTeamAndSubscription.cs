/*
 * Sends create requests to the Graph service for subscriptions and teams and turns each response
 * into a result. Each path serializes the model with ToCreateJson and sends it through
 * SendRequestAsync. On success it either parses the JSON body into a new model object or, for the
 * confirmed team path, reads the Location header. On failure it passes the response, URL and body
 * to HandleHttpError. CreateTeamAsync and CreateTeamWithConfirmationAsync only await their
 * Internal counterparts.
 */
using System;
using System.Threading.Tasks;
using System.Net.Http;
using Independentsoft.Graph.Users;
using Independentsoft.Graph.ChangeNotifications;
using Independentsoft.Graph.Teams;
using Independentsoft.Json.Parser;
using Independentsoft.Graph.Todo;
using Independentsoft.Graph.OneDrives;
using Independentsoft.Graph.Search;

namespace Independentsoft.Graph
{
    public partial class GraphClient
    {
        /// <summary>
        /// Posts the subscription's create JSON to the base endpoint and returns the subscription
        /// built from the response object; the null check runs before any URL or body is built.
        /// </summary>
        private async Task<Subscription> CreateSubscriptionInternalAsync(Subscription subscription)
        {
            // Stays null when the body is not a JSON object or when HandleHttpError returns
            // instead of throwing.
            Subscription result = null;

            if (subscription == null)
            {
                throw new ArgumentNullException("subscription");
            }

            string url = GetEndpointUrl();

            string requestBody = subscription.ToCreateJson();

            using (HttpRequestMessage httpRequest = new HttpRequestMessage(HttpMethod.Post, url))
            {
                httpRequest.Content = new StringContent(requestBody, RequestEncoding, "application/json");

                using (HttpResponseMessage httpResponse = await SendRequestAsync(httpRequest).ConfigureAwait(continueOnCapturedContext:false))
                {
                    if (httpResponse.IsSuccessStatusCode)
                    {
                        using (System.IO.Stream stream = await httpResponse.Content.ReadAsStreamAsync().ConfigureAwait(continueOnCapturedContext: false)) 
                        {
                            // The parse result is cast with as, so an array or scalar body gives
                            // null rather than an exception.
                            JsonObject jsonObject = new JsonParser(new System.IO.StreamReader(stream)).Parse() as JsonObject;

                            if (jsonObject != null)
                            {
                                result = new Subscription(jsonObject);
                            }
                            
                        }
                    }
                    else
                    {
                        // The request body is passed along with the URL and response, so the error
                        // handling gets the whole request.
                        await HandleHttpError(httpResponse, url, requestBody).ConfigureAwait(continueOnCapturedContext: false);
                    }

                    return result;
                }

            }
        }

        private async Task<string> CreateTeamWithConfirmationAsync(Team team)
        {
            string result = await CreateTeamWithConfirmationInternalAsync(team).ConfigureAwait(continueOnCapturedContext: false);

            return result;
        }

        private async Task<Team> CreateTeamAsync(Team team, string groupId)
        {
            Team result = await CreateTeamInternalAsync(team, groupId).ConfigureAwait(continueOnCapturedContext: false);

            return result;
        }

        /// <summary>
        /// Uses PUT against the teams URL built from groupId, whereas the confirmation path POSTs
        /// to the URL built from null; a null groupId is rejected here before any request is made.
        /// </summary>
        private async Task<Team> CreateTeamInternalAsync(Team team, string groupId)
        {
            Team result = null;

            if (team == null)
            {
                throw new ArgumentNullException("team");
            }

            if (groupId == null)
            {
                throw new ArgumentNullException("groupId");
            }

            string url = GetTeamsEndpointUrl(groupId);

            string requestBody = team.ToCreateJson();
           
            using (HttpRequestMessage httpRequest = new HttpRequestMessage(HttpMethod.Put, url))
            {
                httpRequest.Content = new StringContent(requestBody, RequestEncoding, "application/json");

                using (HttpResponseMessage httpResponse = await SendRequestAsync(httpRequest).ConfigureAwait(continueOnCapturedContext: false))
                {
                    if (httpResponse.IsSuccessStatusCode)
                    {
                        using (System.IO.Stream stream = await httpResponse.Content.ReadAsStreamAsync().ConfigureAwait(continueOnCapturedContext: false))
                        {
                            JsonObject jsonObject = new JsonParser(new System.IO.StreamReader(stream)).Parse() as JsonObject;

                            if (jsonObject != null)
                            {
                                result = new Team(jsonObject);
                            }

                        }
                    }
                    else
                    {
                        await HandleHttpError(httpResponse, url, requestBody).ConfigureAwait(continueOnCapturedContext: false);
                    }

                    return result;
                }

            }
        }

        /// <summary>
        /// Returns a string cut from the Location header rather than a parsed body, so a successful
        /// response without a Location header gives null.
        /// </summary>
        private async Task<string> CreateTeamWithConfirmationInternalAsync(Team team)
        {
            string result = null;

            if (team == null)
            {
                throw new ArgumentNullException("team");
            }

            // Template, Group and each member's UserId are replaced on the caller's Team object
            // before serialization, so the caller sees the expanded values afterwards.
            if (team.Template != null)
            {
                team.Template = ExpandTemplate(team.Template);
            }

            if (team.Group != null)
            {
                team.Group = ExpandGroup(team.Group);
            }

            for (int i = 0; i < team.Members.Count; i++)
            {
                // Null members and members without a UserId are skipped and serialized as they
                // are.
                if (team.Members[i] != null && team.Members[i].UserId != null)
                {
                    team.Members[i].UserId = ExpandUserId(team.Members[i].UserId);
                }
            }

            string url = GetTeamsEndpointUrl(null);

            string requestBody = team.ToCreateJson();

            using (HttpRequestMessage httpRequest = new HttpRequestMessage(HttpMethod.Post, url))
            {
                httpRequest.Content = new StringContent(requestBody, RequestEncoding, "application/json");

                using (HttpResponseMessage httpResponse = await SendRequestAsync(httpRequest).ConfigureAwait(continueOnCapturedContext: false))
                {
                    if (httpResponse.IsSuccessStatusCode)
                    {
                        System.Collections.Generic.IEnumerable<string> values;

                        if (httpResponse.Headers.TryGetValues("Location", out values))
                        {
                            foreach (string item in values)
                            {
                                // Takes the text between the first two single quotes: for a value
                                // such as /teams('abc')/operations('x'), begin is 7, end is 11 and
                                // the result is abc.
                                int begin = item.IndexOf("\'", StringComparison.InvariantCulture);
                                // When no quote exists begin is -1, so this search starts at 0 and
                                // also finds none; the check below then leaves result null.
                                int end = item.IndexOf("\'", begin + 1, StringComparison.InvariantCulture);

                                // begin > 0 also rejects a quote at index 0, so a value starting
                                // with a quote yields null.
                                if (begin > 0 && end > begin) 
                                {
                                    result = item.Substring(begin + 1, end - begin - 1);
                                }
                                
                                // Only the first Location value is examined; the method returns
                                // after it whether or not quotes were found.
                                return result;
                            }
                        }

                    }
                    else
                    {
                        await HandleHttpError(httpResponse, url, requestBody).ConfigureAwait(continueOnCapturedContext: false);
                    }

                    return result;
                }

            }
        }
    }
}
