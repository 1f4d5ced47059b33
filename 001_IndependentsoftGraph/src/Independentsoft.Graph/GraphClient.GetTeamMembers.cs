/*
 * Fetches a team, one of its members, or its member list by HTTP GET, building each address from
 * GetUrl with the team id and, for members, appending a "/members" path. Each call sends through
 * SendAsync, parses a successful body with JsonParser and wraps the resulting JsonObject in a Team
 * or ConversationMember. Failed responses go to CheckResponse instead of being parsed. Both public
 * GetTeamMembers overloads end in GetTeamMemberCollection.
 */
using Independentsoft.Graph.Teams;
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
        public async Task<Team> GetTeam(string id, QueryOptions.Query query = null)
        {
            if (id == null)
            {
                throw new ArgumentNullException(nameof(id));
            }

            string resourceUrl = GetUrl(id);

            // The query text is concatenated as is, with nothing inserted between it and the path.
            if (query != null) resourceUrl += query.ToString();

            Team result = null;

            using HttpRequestMessage message = new HttpRequestMessage(HttpMethod.Get, resourceUrl);

            using HttpResponseMessage response = await SendAsync(message)
                .ConfigureAwait(false);

            if (response.IsSuccessStatusCode)
            {
                using Stream stream = await response.Content.ReadAsStreamAsync()
                    .ConfigureAwait(false);

                var json = (JsonObject)new JsonParser(new StreamReader(stream)).Parse();

                // A null parse result leaves result null, so the caller gets null rather than an
                // empty Team.
                if (json != null) result = new Team(json);
            }
            else
            {
                // If CheckResponse returns without throwing, control falls through and the method
                // returns null.
                await CheckResponse(response, resourceUrl, null).ConfigureAwait(false);
            }

            return result;
        }

        public async Task<ConversationMember> GetTeamMember(string teamId, string id)
        {
            if (teamId == null)
            {
                throw new ArgumentNullException(nameof(teamId));
            }

            if (id == null)
            {
                throw new ArgumentNullException(nameof(id));
            }

            // The member id is joined into the path as given, so team "t1" and member "m1" give
            // GetUrl("t1") + "/members/m1".
            string resourceUrl = GetUrl(teamId) + "/members/" + id;
            ConversationMember result = null;

            using HttpRequestMessage message = new HttpRequestMessage(HttpMethod.Get, resourceUrl);

            using HttpResponseMessage response = await SendAsync(message)
               .ConfigureAwait(false);

            if (response.IsSuccessStatusCode)
            {
                using Stream stream = await response.Content.ReadAsStreamAsync()
                    .ConfigureAwait(false);

                var json = (JsonObject)new JsonParser(new StreamReader(stream)).Parse();

                if (json != null) result = new ConversationMember(json);
            }
            else
            {
                // If CheckResponse returns normally, the method returns null.
                await CheckResponse(response, resourceUrl, null).ConfigureAwait(false);
            }

            return result;
        }

        public async Task<IList<ConversationMember>> GetTeamMembers(string id)
        {
            // Passing null for query means no query text is appended to the members URL.
            return await GetTeamMembers(id, null).ConfigureAwait(false);
        }

        public async Task<IList<ConversationMember>> GetTeamMembers(string id, QueryOptions.Query query)
        {
            return await GetTeamMemberCollection(id, query).ConfigureAwait(false);
        }

        private async Task<IList<ConversationMember>> GetTeamMemberCollection(string id, QueryOptions.Query query)
        {
            if (id == null)
            {
                throw new ArgumentNullException(nameof(id));
            }

            string url = GetUrl(id) + "/members";

            if (query != null) url += query.ToString();

            // The result starts as an empty list rather than null. A failed request that
            // CheckResponse lets through, or a body without a "value" array, therefore yields an
            // empty list.
            IList<ConversationMember> result = new List<ConversationMember>();

            using HttpRequestMessage message = new HttpRequestMessage(HttpMethod.Get, url);

            using HttpResponseMessage response = await SendAsync(message)
               .ConfigureAwait(false);

            if (response.IsSuccessStatusCode)
            {
                using Stream stream = await response.Content.ReadAsStreamAsync()
                    .ConfigureAwait(false);

                var json = (JsonObject)new JsonParser(new StreamReader(stream)).Parse();

                if (json != null)
                {
                    // Only a property named "value" whose value is an array is read, and other
                    // top-level properties are ignored. Only this one response is read, so the
                    // list holds just what this single request returned.
                    foreach (var jsonValue in json)
                    {
                        if (jsonValue.Name == "value" && jsonValue.Value is JsonArray)
                        {
                            var array = (JsonArray)jsonValue.Value;

                            foreach (var item in array)
                            {
                                // Array items that are not JSON objects are skipped instead of
                                // raising an error, so the list can be shorter than the array.
                                if (item is JsonObject)
                                {
                                    result.Add(new ConversationMember((JsonObject)item));
                                }
                            }
                        }
                    }
                }
            }
            else
            {
                await CheckResponse(response, url, null).ConfigureAwait(false);
            }

            return result;
        }
    }
}
