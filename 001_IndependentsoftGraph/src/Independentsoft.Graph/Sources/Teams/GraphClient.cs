using System;
using System.Collections.Generic;
using System.Net.Http;
using Independentsoft.Graph.Teams;
using Independentsoft.Graph.Home;
using Independentsoft.Graph.Users;
using Independentsoft.Graph.SecurityAndCompliance;
using Independentsoft.Graph.DataModels;
using Independentsoft.Graph.IdentityAndAccess.ConditionalAccess;
using Independentsoft.Graph.IdentityAndAccess.ApplicationRegistration;
using Independentsoft.Graph.IdentityAndAccess.Providers.Security;
using Independentsoft.Graph.IdentityAndAccess.Providers.Domains;
using Independentsoft.Graph.Identity;
using Independentsoft.Graph.IdentityAndAccess.DataProtection;
using Independentsoft.Graph.Groups;
using Independentsoft.Graph.Mails;
using Independentsoft.Json.Parser;
using Independentsoft.Graph.QueryOptions;
using Independentsoft.Graph.Schema;
using Independentsoft.Graph.DataModels.RealTime;
using Independentsoft.Graph.DataModels.Query;
using Independentsoft.Graph.PersonalContacts;
using Independentsoft.Graph.DataModels.Notifications;
using Independentsoft.Graph.IdentityAndAccess.Authentication;
using Independentsoft.Graph.DataModels.Management;
using Independentsoft.Graph.Permissions;
using Independentsoft.Graph.Files;

namespace Independentsoft.Graph
{
    public partial class GraphClient
    {
        public async System.Threading.Tasks.Task<IList<Chat>> GetChats(string userId)
        {
            return await GetChats(new UserId(userId), null).ConfigureAwait(false);
        }

        public async System.Threading.Tasks.Task<IList<Chat>> GetChats(string userId, QueryOptions.Query query)
        {
            return await GetChats(new UserId(userId), query).ConfigureAwait(false);
        }

        public async System.Threading.Tasks.Task<IList<Chat>> GetChats(UserId id, QueryOptions.Query query)
        {
            string url = GetChatsUrl(id);

            if (query != null)
            {
                url += query.ToString();
            }

            IList<Chat> result = new List<Chat>();

            using (HttpRequestMessage request = new HttpRequestMessage(HttpMethod.Get, url))
            {
                using (HttpResponseMessage response = await SendAsync(request).ConfigureAwait(false))
                {
                    if (response.IsSuccessStatusCode)
                    {
                        using (System.IO.Stream stream = await response.Content.ReadAsStreamAsync().ConfigureAwait(false))
                        {
                            JsonObject chatsCollectionResponse = (JsonObject)(new JsonParser(new System.IO.StreamReader(stream)).Parse());

                            if (chatsCollectionResponse != null)
                            {
                                foreach (JsonValue item in chatsCollectionResponse.GetArrayValues(Constants.VALUE))
                                {
                                    Chat chat = new Chat((JsonObject)item);
                                    result.Add(chat);
                                }
                            }
                        }
                    }
                    else
                    {
                        await GraphClient.HandleErrorAsync(response, url, null).ConfigureAwait(false);
                    }
                }
            }

            return result;
        }
    }
}
