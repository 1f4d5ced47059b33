/*
 * Refreshes an OAuth access token by posting a refresh_token grant to the tenant's authority token
 * endpoint, then stores the parsed reply in the client's OAuthToken property. The parameterless
 * overload reuses the client's stored ClientId, Tenant, Scope, ClientSecret and current refresh
 * token. The other overloads pass null for any scope or secret they omit, and every overload ends
 * in one private method. A successful response whose body is a JSON object replaces the stored
 * token; otherwise the method returns whatever OAuthToken already held.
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
        public async Task<OAuthToken> RefreshOAuthToken()
        {
            // A client with no stored token or refresh token cannot use this overload and must
            // pass the refresh token explicitly.
            if (OAuthToken == null || OAuthToken.RefreshToken == null)
            {
                throw new NullReferenceException("Cannot refresh the token. Use RefreshOAuthToken(clientId, tenant, refreshToken, scope) method.");
            }

            return await RefreshOAuthTokenInternal(ClientId, Tenant, OAuthToken.RefreshToken, Scope, ClientSecret).ConfigureAwait(false);
        }

        public async Task<OAuthToken> RefreshOAuthToken(string clientId, string tenant, string refreshToken)
        {            
            return await RefreshOAuthToken(clientId, tenant, refreshToken, (IList<string>)null).ConfigureAwait(false);
        }

        public async Task<OAuthToken> RefreshOAuthToken(string clientId, string tenant, string refreshToken, IList<string> scope)
        {            
            return await RefreshOAuthToken(clientId, tenant, refreshToken, scope, (string)null).ConfigureAwait(false);
        }

        public async Task<OAuthToken> RefreshOAuthToken(string clientId, string tenant, string refreshToken, IList<string> scope, string clientSecret)
        {
            return await RefreshOAuthTokenInternal(clientId, tenant, refreshToken, scope, clientSecret).ConfigureAwait(false);
        }

        private async Task<OAuthToken> RefreshOAuthTokenInternal(string clientId, string tenant, string refreshToken, IList<string> scope, string clientSecret)
        {
            // Only the client id and refresh token are required; a null tenant or scope is handed
            // on unchecked.
            if (clientId == null)
            {
                throw new ArgumentNullException("clientId");
            }            

            if (refreshToken == null)
            {
                throw new ArgumentNullException("refreshToken");
            }

            string url = GetAuthorityUrl(tenant) + "/token";
            
            string postData = "";
            // Each caller-supplied value is escaped with Uri.EscapeDataString, so an & or = inside
            // a token cannot split the form fields.
            postData += "client_id=" + Uri.EscapeDataString(clientId);
            postData += "&scope=" + GetClientScopeAsSpaceDelimitedString(scope);
            postData += "&refresh_token=" + Uri.EscapeDataString(refreshToken);
            postData += "&grant_type=refresh_token";

            // When the secret is null the client_secret field is left out entirely rather than
            // sent empty.
            if (clientSecret != null)
            {
                postData += "&client_secret=" + Uri.EscapeDataString(clientSecret);
            }

            using (HttpRequestMessage requestMessage = new HttpRequestMessage(HttpMethod.Post, url))
            {
                requestMessage.Content = new StringContent(postData, RequestEncoding, "application/x-www-form-urlencoded");

                using (HttpResponseMessage response = await SendAsync(requestMessage, true).ConfigureAwait(false))
                {
                    if (response.IsSuccessStatusCode)
                    {
                        using (Stream result = await response.Content.ReadAsStreamAsync().ConfigureAwait(false))
                        {
                            JsonParser parser = new JsonParser(new StreamReader(result));
                            JsonObject jsonObject = parser.Parse() as JsonObject;

                            // A body that parses to anything other than a JSON object leaves the
                            // previous OAuthToken in place.
                            if (jsonObject != null)
                            {
                                OAuthToken = new OAuthToken(jsonObject);
                            }
                        }
                    }
                    else
                    {
                        // The form body passed here contains the refresh token and any client
                        // secret.
                        await OnRequestError(response, url, postData).ConfigureAwait(false);
                    }
                }
            }

            // Returns the shared property, so when no new token was parsed the caller receives the
            // earlier one.
            return OAuthToken;
        }
    }
}
