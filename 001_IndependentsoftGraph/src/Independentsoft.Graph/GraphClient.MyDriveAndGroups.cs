/*
 * Reads the signed-in user's group memberships and drive metadata from Microsoft Graph. The group
 * query appends optional query text to the service root URI and sends the request through
 * SendAsync. A successful response has its JSON body's "value" array turned into Group objects. A
 * failed response is handed to OnRequestError. Each drive overload forwards to a two-argument
 * GetDrive, passing null for whichever identifier it lacks.
 */
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.IO;
using System.Threading.Tasks;
using Independentsoft.Graph.Files;
using Independentsoft.Graph.Groups;
using Independentsoft.Graph.Sites;
using Independentsoft.Graph.Teams;
using Independentsoft.Graph.Users;
using Independentsoft.Graph.QueryOptions;
using Independentsoft.Json.Parser;

namespace Independentsoft.Graph
{
    public partial class GraphClient
    {
        /// <summary>
        /// If the status is not a success and OnRequestError returns, or the parsed body is null,
        /// an empty list comes back.
        /// </summary>
        public async Task<IList<Group>> GetMyMemberOfGroups(Query query = null)
        {
            IList<Group> groups = new List<Group>();

            string uri = _serviceRootUrl + "/me/memberOf/microsoft.graph.group";

            if (query != null)
            {
                // No "?" is added here, so the query string must carry its own leading separator.
                uri += query.ToString();
            }

            using (HttpRequestMessage request = new HttpRequestMessage(HttpMethod.Get, uri))
            {
                using (HttpResponseMessage response = await SendAsync(request).ConfigureAwait(false))
                {
                    if (response.IsSuccessStatusCode)
                    {
                        using (Stream responseStream = await response.Content.ReadAsStreamAsync().ConfigureAwait(false))
                        {
                            // A top-level body that is not a JSON object makes this cast throw.
                            JsonObject jsonObject = (JsonObject)new JsonParser(new StreamReader(responseStream)).Parse();

                            if (jsonObject != null)
                            {
                                foreach (JsonValue group in jsonObject.GetArrayValues("value"))
                                {
                                    Group newGroup = new Group((JsonObject)group);
                                    groups.Add(newGroup);
                                }
                            }
                        }
                    }
                    else
                    {
                        await OnRequestError(response, uri, null).ConfigureAwait(false);
                    }

                }
            }

            return groups;
        }

        public Task<Drive> GetMyDrive()
        {
            return GetDrive(null, null);
        }

        /// <summary>
        /// Same result as GetMyDrive, but this overload awaits the inner task.
        /// </summary>
        public async Task<Drive> GetDrive()
        {
            return await GetDrive(null, null);
        }

        public Task<Drive> GetDrive(string driveId)
        {
            return GetDrive(driveId, null);
        }

        public Task<Drive> GetDrive(ResourceId resourceId)
        {
            return GetDrive(null, resourceId);
        }
    }
}
