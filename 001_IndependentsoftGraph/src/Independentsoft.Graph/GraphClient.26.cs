using System;
using System.Collections.Generic;
using System.Net.Http;
using System.IO;
using System.Threading.Tasks;
using Independentsoft.Graph.Activities;
using Independentsoft.Graph.Applications;
using Independentsoft.Graph.CloudCommunications;
using Independentsoft.Graph.Compliance;
using Independentsoft.Graph.Directory;
using Independentsoft.Graph.Files;
using Independentsoft.Graph.Groups;
using Independentsoft.Graph.Identity;
using Independentsoft.Graph.IdentityGovernance;
using Independentsoft.Graph.Mail;
using Independentsoft.Graph.Management;
using Independentsoft.Graph.Search;
using Independentsoft.Graph.Sites;
using Independentsoft.Graph.Teams;
using Independentsoft.Graph.Users;
using Independentsoft.Graph.QueryOptions;
using Independentsoft.Http;
using Independentsoft.Http.Headers;
using Independentsoft.Oidc;
using Independentsoft.Json.Generator;
using Independentsoft.Json.Parser;

namespace Independentsoft.Graph
{
    public partial class GraphClient
    {
        public async Task<IList<Group>> GetMyMemberOfGroups(Query query = null)
        {
            IList<Group> groups = new List<Group>();

            string uri = UserUri + "/memberOf/microsoft.graph.group";

            if (query != null)
            {
                uri += query.ToString();
            }

            using (HttpRequestMessage request = new HttpRequestMessage(HttpMethod.Get, uri))
            {
                using (HttpResponseMessage response = await SendRequestAsync(request).ConfigureAwait(false))
                {
                    if (response.IsSuccessStatusCode)
                    {
                        using (Stream responseStream = await response.Content.ReadAsStreamAsync().ConfigureAwait(false))
                        {
                            JsonObject jsonObject = (JsonObject)new JsonParser(new StreamReader(responseStream)).Parse();

                            if (jsonObject != null)
                            {
                                foreach (JsonValue group in jsonObject.GetArrayValues(ResourceConstant.Value))
                                {
                                    Group newGroup = new Group((JsonObject)group);
                                    groups.Add(newGroup);
                                }
                            }
                        }
                    }
                    else
                    {
                        await ThrowException(response, uri).ConfigureAwait(false);
                    }

                }
            }

            return groups;
        }

        public Task<Drive> GetMyDrive()
        {
            return GetDrive(null, null);
        }

        public Task<Drive> GetDrive(string driveId)
        {
            return GetDrive(driveId, null);
        }

        public Task<Drive> GetDrive(ResourceId resourceId)
        {
            return GetDrive(null, resourceId);
        }

        public async Task<Drive> GetDrive(string driveId, ResourceId resourceId)
        {
            return await GetDriveInternal(driveId, resourceId).ConfigureAwait(false);
        }

    }
}
