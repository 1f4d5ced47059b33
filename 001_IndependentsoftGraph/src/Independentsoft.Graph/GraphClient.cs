/*
 * Builds OAuth 2.0 sign-in and authorization-code URLs for a tenant's authority, and sends HTTP
 * requests that carry a bearer token fetched or renewed on demand. Callers set ClientId and one
 * set of credentials in the public fields. Each authorized call through SendAsync first checks
 * OAuthToken, then either picks a credential flow in GetAccessToken or refreshes the token when a
 * refresh token exists, before it attaches the token and the extra RequestHttpHeaders. Response
 * headers are copied into ResponseHttpHeaders, which replaces the previous call's list, and failed
 * responses become a GraphException through OnRequestError.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net.Http;
using System.Text;
using System.Net.Http.Headers;
using System.Threading.Tasks;
using Independentsoft.Graph.Users;
using Independentsoft.Json.Parser;

namespace Independentsoft.Graph
{
    public partial class GraphClient
    {
        private readonly string userAgent = "graphclient.example graph client.microsoft.20200128.1";
        /// <summary>
        /// Holds the token in use. SendAsync replaces it whenever the access token is missing or is
        /// within 30 seconds of ExpiresOn.
        /// </summary>
        public OAuthToken OAuthToken;

        private readonly IList<string> scopes = new List<string>();
        /// <summary>
        /// Returns the live list rather than a copy, so scopes added here appear in every URL and
        /// device-code request built afterwards.
        /// </summary>
        public IList<string> Scope { get { return scopes; } }

        public string ClientId;
        public string Tenant;
        public string Username;
        public string Password;
        public string ClientSecret;
        public string ClientAssertion;
        public string AuthorizationCode;
        public string AuthorizationCodeRedirectUri;
        public string DeviceCode;
        /// <summary>
        /// Sets the charset of the form-encoded body that RequestDeviceAuthorizationName posts.
        /// </summary>
        public Encoding RequestEncoding = System.Text.Encoding.UTF8;
        private System.Net.Http.HttpClient httpClient;
        private string cachedValue;
        /// <summary>
        /// Initial and maximum count are both one, so at most one caller can hold it at a time.
        /// </summary>
        private readonly System.Threading.SemaphoreSlim semaphoreSlim = new System.Threading.SemaphoreSlim(1, 1);

        public IList<HttpHeader> RequestHttpHeaders = new List<HttpHeader>();

        public IList<HttpHeader> ResponseHttpHeaders = new List<HttpHeader>();

        public GraphClient()
        {
            System.Net.Http.SocketsHttpHandler socketsHttpHandler = new System.Net.Http.SocketsHttpHandler();
            // The handler is passed to ServicePointLifetime.Configure before the HttpClient takes
            // it over, so the client is built on the configured handler.
            ServicePointLifetime.Configure(socketsHttpHandler);

            httpClient = new System.Net.Http.HttpClient(socketsHttpHandler);
            httpClient.DefaultRequestHeaders.Add("User-Agent", userAgent);
        }

        /// <summary>
        /// Uses the caller's handler in place of the default SocketsHttpHandler setup; the
        /// User-Agent header is added the same way.
        /// </summary>
        public GraphClient(System.Net.Http.HttpClientHandler httpClientHandler)
        {
            httpClient = new System.Net.Http.HttpClient(httpClientHandler);
            httpClient.DefaultRequestHeaders.Add("User-Agent", userAgent);
        }

        /// <summary>
        /// Chains to the parameterless constructor, so this client also gets the default handler
        /// and User-Agent.
        /// </summary>
        public GraphClient(string clientId) : this()
        {
            this.ClientId = clientId;
        }

        public GraphClient(string clientId, string tenant) : this()
        {
            this.ClientId = clientId;
            this.Tenant = tenant;
        }

        public string GetSignInRequestUri(string redirectUri)
        {
            // Each shorter overload passes null for the next parameter, and each null then takes
            // the default that BuildSignInRequestUri applies.
            return this.GetSignInRequestUri(redirectUri, (string)null);
        }

        public string GetSignInRequestUri(string redirectUri, string responseType)
        {
            return this.GetSignInRequestUri(redirectUri, responseType, (string)null);
        }

        public string GetSignInRequestUri(string redirectUri, string responseType, string responseMode)
        {
            return this.GetSignInRequestUri(redirectUri, responseType, responseMode, (string)null);
        }

        public string GetSignInRequestUri(string redirectUri, string responseType, string responseMode, string state)
        {
            return this.GetSignInRequestUri(redirectUri, responseType, responseMode, state, (string)null);
        }

        public string GetSignInRequestUri(string redirectUri, string responseType, string responseMode, string state, string nonce)
        {
            return this.GetSignInRequestUri(redirectUri, responseType, responseMode, state, nonce, (string)null);
        }

        public string GetSignInRequestUri(string redirectUri, string responseType, string responseMode, string state, string nonce, string loginHint)
        {
            return this.GetSignInRequestUri(redirectUri, responseType, responseMode, state, nonce, loginHint, (string)null);
        }

        public string GetSignInRequestUri(string redirectUri, string responseType, string responseMode, string state, string nonce, string loginHint, string domainHint)
        {
            return this.GetSignInRequestUri(redirectUri, responseType, responseMode, state, nonce, loginHint, domainHint, (string)null);
        }

        public string GetSignInRequestUri(string redirectUri, string responseType, string responseMode, string state, string nonce, string loginHint, string domainHint, string prompt)
        {
            return this.BuildSignInRequestUri(redirectUri, responseType, responseMode, state, nonce, loginHint, domainHint, prompt);
        }

        private string BuildSignInRequestUri(string redirectUri, string responseType, string responseMode, string state, string nonce, string loginHint, string domainHint, string prompt)
        {
            if (this.ClientId == null)
            {
                throw new System.NullReferenceException("Client ID can't be null");
            }

            // A null Tenant gives the "common" authority, so the URL starts
            // ".../common/oauth2/v2.0/authorize?client_id=...".
            string text = GetAuthorityUrl(Tenant) + "/authorize?client_id=" + this.ClientId;

            // The scope list is always appended, even when it is empty; an empty list gives
            // "&scope=" with no value.
            text = text + "&scope=" + GetClientScopeAsSpaceDelimitedString(Scope);

            if (redirectUri != null)
            {
                text = text + "&redirect_uri=" + EncodeRedirectUri(redirectUri);
            }

            if (responseType != null)
            {
                text = text + "&response_type=" + responseType;
            }
            else
            {
                text = text + "&response_type=code";
            }

            if (responseMode != null)
            {
                text = text + "&response_mode=" + responseMode;
            }
            else
            {
                // With no response mode given, form_post is added only when the response type asks
                // for an id_token, for example "code id_token". A plain "code" leaves the mode
                // out.
                if (responseType != null && responseType.IndexOf("id_token", StringComparison.Ordinal) > -1)
                {
                    text = text + "&response_mode=form_post";
                }
            }

            if (state != null)
            {
                text = text + "&state=" + state;
            }

            if (nonce != null)
            {
                text = text + "&nonce=" + nonce;
            }
            else
            {
                // With no nonce supplied, four random bytes are read as an Int32 and the sign bit
                // is masked off, so the value always lies between 0 and 2147483647. For example,
                // bytes that read as -5 give 2147483643.
                byte[] nonceBytes = new byte[4];
                using (var generator = System.Security.Cryptography.RandomNumberGenerator.Create())
                {
                    generator.GetBytes(nonceBytes);
                }
                text = text + "&nonce=" + (BitConverter.ToInt32(nonceBytes, 0) & int.MaxValue).ToString();
            }

            if (loginHint != null)
            {
                // Only the login hint is escaped here; state, domain_hint and prompt are appended
                // exactly as passed in.
                text = text + "&login_hint=" + Uri.EscapeDataString(loginHint);
            }

            if (domainHint != null)
            {
                text = text + "&domain_hint=" + domainHint;
            }
            
            if (prompt != null)
            {
                text = text + "&prompt=" + prompt;
            }

            return text;
        }

        public string GetAuthorizationCodeRequestUri(string redirectUri)
        {
            return this.GetAuthorizationCodeRequestUri(redirectUri, (string)null);
        }

        public string GetAuthorizationCodeRequestUri(string redirectUri, string responseMode)
        {
            return this.GetAuthorizationCodeRequestUri(redirectUri, responseMode, (string)null);
        }

        public string GetAuthorizationCodeRequestUri(string redirectUri, string responseMode, string state)
        {
            return this.BuildAuthorizationCodeRequestUri(redirectUri, responseMode, state);
        }

        private string BuildAuthorizationCodeRequestUri(string redirectUri, string responseMode, string state)
        {
            if (redirectUri == null)
            {
                throw new System.ArgumentNullException("Client ID can't be null");
            }

            string text = GetAuthorityUrl(Tenant) + "/authorize?client_id=" + this.ClientId;

            text = text + "&scope=" + GetClientScopeAsSpaceDelimitedString(Scope);
            // Unlike the sign-in URL, the response type is fixed to code, no nonce is added, and
            // the response mode defaults to query.
            text = text + "&response_type=code";
            text = text + "&redirect_uri=" + EncodeRedirectUri(redirectUri);

            if (responseMode != null)
            {
                text = text + "&response_mode=" + responseMode;
            }
            else
            {
                text = text + "&response_mode=query";
            }

            if (state != null)
            {
                text = text + "&state=" + state;
            }
          
            return text;
        }

        private const string _serviceRootUrl = "https://graph.microsoft.com/v1.0";

        private static string GetAuthorityUrl(string tenant)
        {
            return "https://login.microsoftonline.com/" + (tenant ?? "common") + "/oauth2/v2.0";
        }

        private static string GetClientScopeAsSpaceDelimitedString(IList<string> scope)
        {
            // A null list is treated as empty. For example, ["openid", "User.Read"] becomes
            // "openid User.Read", which is escaped to "openid%20User.Read".
            return Uri.EscapeDataString(String.Join(" ", scope ?? new List<string>()));
        }

        // A redirect URI in a sign-in URL: its own query and other reserved characters escaped, its ':' and '/' as they are.
        private static string EncodeRedirectUri(string redirectUri)
        {
            return Uri.EscapeDataString(redirectUri).Replace("%3A", ":").Replace("%2F", "/");
        }

		private async Task<HttpResponseMessage> SendAsync(HttpRequestMessage request, bool skipAuthorization = false)
		{
			// With no token, no access token, or no refresh token and an expiry that is unknown
			// (MinValue) or less than 30 seconds away, the full credential flow runs again. For
			// example, with ExpiresOn at 10:00:00 a call at 09:59:45 renews the token. Passing
			// skipAuthorization also skips this renewal, which lets token and device-code requests
			// be sent without recursing.
			if ((!skipAuthorization) && (OAuthToken == null || OAuthToken.AccessToken == null || (OAuthToken != null && OAuthToken.RefreshToken == null && (OAuthToken.ExpiresOn == DateTime.MinValue || DateTime.Now > OAuthToken.ExpiresOn.AddSeconds(-30)))))
			{
				await GetAccessToken().ConfigureAwait(false);
			}
			else if ((!skipAuthorization) && OAuthToken != null && OAuthToken.RefreshToken != null && (OAuthToken.ExpiresOn == DateTime.MinValue || DateTime.Now > OAuthToken.ExpiresOn.AddSeconds(-30)))
			{
				// This branch is used when the same expiry test holds but a refresh token exists,
				// so RefreshOAuthToken is called instead of a new sign-in.
				await RefreshOAuthToken().ConfigureAwait(false);
			}
			
			if (skipAuthorization)
			{
				request.Headers.Authorization = null;
			}
			else if (OAuthToken != null && OAuthToken.AccessToken != null && (request.Headers.Authorization == null || (request.Headers.Authorization != null && request.Headers.Authorization.Parameter != OAuthToken.AccessToken)))
			{
				request.Headers.Authorization = new AuthenticationHeaderValue("Bearer", OAuthToken.AccessToken);
			}

			foreach(HttpHeader header in RequestHttpHeaders)
			{
				if (header != null && header.Name != null && header.Name.Length > 0)
				{
					// Removing the header before adding it means a custom header replaces any
					// value already on the request instead of adding a second value.
					request.Headers.Remove(header.Name);
					request.Headers.Add(header.Name, header.Value);
				}
			}

			HttpResponseMessage response = await httpClient.SendAsync(request).ConfigureAwait(false);

			// A fresh list on every call means only the latest response's headers remain. Each
			// multi-valued header is joined with spaces, and content headers are not copied.
			ResponseHttpHeaders = new List<HttpHeader>();

			foreach (var header in response.Headers)
			{
				ResponseHttpHeaders.Add(new HttpHeader(header.Key, String.Join(" ", header.Value)));
			}

			return response;
		}

		private static async Task OnRequestError(HttpResponseMessage response, string requestUri, string requestContent)
		{
			// Always throws. A body that does not parse, or that is not a JSON object, still
			// produces a GraphException carrying an empty JsonObject.
			using (Stream stream = await response.Content.ReadAsStreamAsync().ConfigureAwait(false))
			{
				JsonParser parser = new JsonParser(new StreamReader(stream));
				JsonObject error = null;

				try
				{
					error = parser.Parse() as JsonObject;
				}
				catch (JsonParseException)
				{
				}

				if (error != null)
				{
					throw new GraphException(response, error, requestUri, requestContent);
				}

				throw new GraphException(response, new JsonObject(), requestUri, requestContent);
			}
		}

        public async Task GetAccessToken()
        {
            // Credential sets are tried in a fixed order: username and password, authorization
            // code with redirect URI, device code, client secret, then client assertion. If
            // ClientId is set but none of these is, the method returns and OAuthToken is left
            // unchanged.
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
                OAuthToken = await GetOAuthTokenWithDeviceCode(DeviceCode).ConfigureAwait(false);
            }
            else if (ClientId != null && ClientSecret != null)
            {
                OAuthToken = await GetOAuthTokenAsync(ClientSecret).ConfigureAwait(false);
            }
            else if (ClientId != null && ClientAssertion != null)
            {
                OAuthToken = await GetOAuthTokenWithClientAssertionAsync(ClientAssertion).ConfigureAwait(false);
            }
            else if (ClientId == null)
            {
                throw new NullReferenceException("No authentication method is specified.");
            }
        }

        public async Task<OAuthToken> GetOAuthTokenWithAuthorizationCode(string authorizationCode, string authorizationCodeRedirectUri)
        {
            return await GetOAuthTokenWithAuthorizationCode(authorizationCode, authorizationCodeRedirectUri, null).ConfigureAwait(false);
        }

        public async Task<OAuthToken> GetOAuthTokenWithAuthorizationCode(string authorizationCode, string authorizationCodeRedirectUri, string codeVerifier)
        {
            // The stored ClientSecret is passed along even when it is null. The code verifier is
            // null unless the three-argument overload is used.
            return await GetOAuthTokenAsync(authorizationCode, authorizationCodeRedirectUri, ClientSecret, codeVerifier).ConfigureAwait(false);
        }

        public async Task<DeviceAuthorizationCode> RequestDeviceAuthorizationName()
        {
            string uri = GetAuthorityUrl(Tenant) + "/devicecode";

            string parameters = "";
            // ClientId is appended unescaped, and the scope is escaped the same way as in the
            // sign-in URLs.
            parameters += "client_id=" + ClientId;
            parameters += "&scope=" + GetClientScopeAsSpaceDelimitedString(Scope);
            
            DeviceAuthorizationCode code = null;

            using (HttpRequestMessage request = new HttpRequestMessage(HttpMethod.Post, uri))
            {
                request.Content = new StringContent(parameters, RequestEncoding, "application/x-www-form-urlencoded");

                // skipAuthorization is true, so no bearer token is fetched or attached for this
                // request.
                using (HttpResponseMessage response = await SendAsync(request, true).ConfigureAwait(false))
                {
                    if (response.IsSuccessStatusCode)
                    {
                        using (Stream responseStream = await response.Content.ReadAsStreamAsync().ConfigureAwait(false))
                        {
                            // A body that is not a JSON object makes the cast throw. Because a
                            // failed status always throws, null is returned only if the parser
                            // returns null.
                            JsonObject jsonObject = (JsonObject)new JsonParser(new StreamReader(responseStream)).Parse();

                            if (jsonObject != null)
                            {
                                code = new DeviceAuthorizationCode(jsonObject);
                            }
                        }
                    }
                    else
                    {
                        await OnRequestError(response, uri, parameters).ConfigureAwait(false);
                    }
                }
            }

            return code;
        }
    }
}
