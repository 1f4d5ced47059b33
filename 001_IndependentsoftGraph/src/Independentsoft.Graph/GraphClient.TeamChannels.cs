/*
 * Fetches a team, or a team's channels, by id. Each public overload without a query passes null,
 * and the overloads with a query forward to a private method. Both private methods reject a null
 * id, then build a URL under "/teams/" from _serviceRootUrl and append the optional query. They
 * send a GET through SendAsync and parse the JSON response. The channels path returns a list that
 * may be empty. The team path returns null when nothing was parsed.
 */
using System;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Threading.Tasks;
using System.Collections;
using System.Collections.Concurrent;
using System.Collections.Generic;
using Independentsoft.Graph.Teams;
using Independentsoft.Json.Parser;
using Independentsoft.Graph.QueryOptions;

namespace Independentsoft.Graph
{
    public partial class GraphClient
    {
        public async Task<Team> GetTeam(string id)
        {
            // A null query means no query text is appended to the URL.
            return await GetTeam(id, null).ConfigureAwait(false);
        }

        public async Task<Team> GetTeam(string id, Query query)
        {
            return await GetTeamInternalAsync(id, query).ConfigureAwait(false);
        }

        public async Task<IList<Channel>> GetTeamChannels(string id)
        {
            return await GetTeamChannels(id, null).ConfigureAwait(false);
        }

        public async Task<IList<Channel>> GetTeamChannels(string id, Query query)
        {
            return await GetTeamChannelsInternalAsync(id, query).ConfigureAwait(false);
        }

        private async Task<IList<Channel>> GetTeamChannelsInternalAsync(string id, Query query)
        {
            // A null id is rejected before any request is made. An empty string still passes and
            // yields a URL ending in "/teams//channels".
            if (id == null)
            {
                throw new ArgumentNullException(nameof(id));
            }

            // The id is concatenated as given, so id "abc" gives _serviceRootUrl +
            // "/teams/abc/channels".
            string url = _serviceRootUrl + "/teams/" + id + "/channels";

            if (query != null)
            {
                url += query.ToString();
            }

            IList<Channel> channels = new List<Channel>();

            using (HttpRequestMessage request = new HttpRequestMessage(HttpMethod.Get, url))
            {
                using (HttpResponseMessage response = await SendAsync(request).ConfigureAwait(false))
                {
                    if (response.IsSuccessStatusCode)
                    {
                        using (System.IO.Stream stream = await response.Content.ReadAsStreamAsync().ConfigureAwait(false))
                        {
                            // The root must be a JSON object, and any other root type throws
                            // InvalidCastException on this cast.
                            JsonObject jsonObject = (JsonObject)new JsonParser(new System.IO.StreamReader(stream)).Parse();

                            if (jsonObject != null)
                            {
                                // Each element of "value" must itself be a JSON object, or the
                                // cast to JsonObject fails.
                                foreach (JsonValue value in jsonObject.GetArrayValues("value"))
                                {
                                    Channel channel = new Channel((JsonObject)value);
                                    channels.Add(channel);
                                }
                            }
                        }
                    }
                    else
                    {
                        // If OnRequestError returns rather than throwing, the channels list stays
                        // empty.
                        await OnRequestError(response, url, null).ConfigureAwait(false);
                    }
                }
            }

            // An empty list can mean a team with no channels, an empty or null parsed body, or a
            // failed request that OnRequestError did not turn into an exception.
            return channels;
        }
    

        private async Task<Team> GetTeamInternalAsync(string id, Query query)
        {
            // This is the same null check as for channels, so both paths fail the same way before
            // any I/O.
            if (id == null)
            {
                throw new ArgumentNullException(nameof(id));
            }

            string url = _serviceRootUrl + "/teams/" + id;

            if (query != null)
            {
                url += query.ToString();
            }

            // The team stays null unless a successful response parses to a non-null object.
            Team team = null;

            using (HttpRequestMessage request = new HttpRequestMessage(HttpMethod.Get, url))
            {
                using (HttpResponseMessage response = await SendAsync(request).ConfigureAwait(false))
                {
                    if (response.IsSuccessStatusCode)
                    {
                        using (System.IO.Stream stream = await response.Content.ReadAsStreamAsync().ConfigureAwait(false))
                        {
                            JsonObject jsonObject = (JsonObject)new JsonParser(new System.IO.StreamReader(stream)).Parse();

                            if (jsonObject != null)
                            {
                                // Team receives the whole root object, not a "value" array,
                                // because this endpoint returns a single entity.
                                team = new Team(jsonObject);
                            }
                        }
                    }
                    else
                    {
                        // When OnRequestError returns, the method falls through and returns null.
                        await OnRequestError(response, url, null).ConfigureAwait(false);
                    }
                }
            }

            return team;
        }
    }
}
