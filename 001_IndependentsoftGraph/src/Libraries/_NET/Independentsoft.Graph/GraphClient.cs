using Independentsoft.Graph.Calendars;
using Independentsoft.Graph.Mails;
using Independentsoft.Graph.QueryOptions;
using Independentsoft.Graph.Users;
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
        public async Task<IList<Message>> GetMessagesAsync(UserId userId, string folderId, Query queryOptions)
        {
            string url = GetUrl(userId, folderId);

            if (queryOptions != null)
            {
                url += queryOptions.ToString();
            }

            IList<Message> messages = new List<Message>();

            using (HttpRequestMessage request = new HttpRequestMessage(HttpMethod.Get, url))
            {
                using (HttpResponseMessage response = await SendRequestAsync(request).ConfigureAwait(false))
                {
                    if (response.IsSuccessStatusCode)
                    {
                        using (Stream stream = await response.Content.ReadAsStreamAsync().ConfigureAwait(false))
                        {
                            JsonObject jsonObject = (JsonObject)new JsonParser(new StreamReader(stream)).Parse();

                            if (jsonObject != null)
                            {
                                foreach (JsonObject value in jsonObject.GetArrayValues("value"))
                                {
                                    
                                    string type = value.GetStringValue("@odata.type");

                                    if (type == null || type == "#microsoft.graph.eventMessage")
                                    {
                                        EventMessage eventMessage = new EventMessage(value);

                                        messages.Add(eventMessage);
                                    }
                                    else
                                    {
                                        Message message = new Message(value);

                                        messages.Add(message);
                                    }
                                }
                            }
                        }
                    }
                    else
                    {
                        await ThrowExceptionAsync(response, url, null).ConfigureAwait(false);
                    }
                }
            }

            return messages;
        }

        public async Task GetAccessToken()
        {
            if (ClientId != null && Username != null && Password != null)
            {
                OAuthToken = await GetOAuthTokenWithUsernamePassword(Username, Password).ConfigureAwait(false);
            }
            else if (ClientId != null && AuthorizationCode != null && AuthorizationCodeRedirectUri != null)
            {
                OAuthToken = await GetOAuthTokenWithAuthorizationCode(AuthorizationCode, AuthorizationCodeRedirectUri).ConfigureAwait(false);

            }
            else if (ClientId != null && DeviceCode != null)
            {
                OAuthToken = await GetOAuthTokenWithDeviceAuthorizationCode(DeviceCode).ConfigureAwait(false);
            }
            else if (ClientId != null && ClientSecret != null)
            {
                OAuthToken = await GetOAuthTokenWithClientSecret(ClientSecret).ConfigureAwait(false);
            }
            else if (ClientId != null && ClientAssertion != null)
            {
                OAuthToken = await GetOAuthTokenWithClientAssertion(ClientAssertion).ConfigureAwait(false);
            }
            else if (ClientId == null)
            {
                throw new NullReferenceException(Strings.NoAuthenticationMethodIsSpecified);
            }
        }

        public async Task<OAuthToken> GetOAuthTokenWithAuthorizationCode(string authorizationCode, string authorizationCodeRedirectUri)
        {
            return await GetOAuthTokenWithAuthorizationCode(authorizationCode, authorizationCodeRedirectUri, null).ConfigureAwait(false);
        }

        public async Task<OAuthToken> GetOAuthTokenWithAuthorizationCode(string authorizationCode, string authorizationCodeRedirectUri, string codeVerifier)
        {
            return await RequestAuthorizationCodeTokenAsync(authorizationCode, authorizationCodeRedirectUri, codeVerifier).ConfigureAwait(false);
        }
    }
}
