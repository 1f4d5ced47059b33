/*
 * Requests OAuth tokens from the tenant authority's "/token" endpoint using three grants:
 * authorization code, client secret, and client assertion. Each request method stores its inputs
 * on the client and builds a form-urlencoded body from ClientId and Scope. It posts the body
 * through SendAsync, and on success parses the JSON reply into a new OAuthToken kept on the
 * instance. Failed responses go to OnRequestError instead. The refresh method reuses the ClientId,
 * Tenant, Scope and ClientSecret these calls leave behind.
 */
using System;
using System.IO;
using System.Net.Http;
using System.Threading.Tasks;
using Independentsoft.Json.Parser;

namespace Independentsoft.Graph 
{
    public partial class GraphClient
    {
		public async Task<OAuthToken> GetOAuthTokenAsync(string authorizationCode, string authorizationCodeRedirectUri, string clientSecret, string codeVerifier = null)
		{
			if (authorizationCode == null)
			{
				throw new ArgumentNullException(nameof(authorizationCode));
			}

			// The code is stored before the redirect URI is checked, so a null redirect URI throws
			// with AuthorizationCode already replaced.
			this.AuthorizationCode = authorizationCode;

			if (authorizationCodeRedirectUri == null)
			{
				throw new ArgumentNullException(nameof(authorizationCodeRedirectUri));
			}

			this.AuthorizationCodeRedirectUri = authorizationCodeRedirectUri;

			string resource = GetAuthorityUrl(Tenant) + "/token";

			string parameters = "";
			parameters += "client_id=" + ClientId;
			parameters += "&scope=" + GetClientScopeAsSpaceDelimitedString(Scope);
			parameters += "&code=" + authorizationCode;
			// Escaping keeps reserved characters from splitting the form, for example "a&b" is
			// sent as "a%26b" rather than starting a new field.
			parameters += "&redirect_uri=" + Uri.EscapeDataString(authorizationCodeRedirectUri); 
			parameters += "&grant_type=authorization_code";

			// The secret is optional here, and when it is null the ClientSecret property keeps its
			// earlier value.
			if (clientSecret != null)
			{
                this.ClientSecret = clientSecret;
                parameters += "&client_secret=" + Uri.EscapeDataString(clientSecret);
			}

			// The code_verifier field is added only when a verifier is passed, so calls without
			// one send no such field.
			if (codeVerifier != null)
			{
				parameters += "&code_verifier=" + Uri.EscapeDataString(codeVerifier);
			}
			
			HttpRequestMessage httpRequestMessage = new HttpRequestMessage(HttpMethod.Post, resource);
			// RequestEncoding sets the text encoding of the form body.
			httpRequestMessage.Content = new StringContent(parameters, RequestEncoding, "application/x-www-form-urlencoded");

			try
			{
				HttpResponseMessage httpResponseMessage = await SendAsync(httpRequestMessage, true).ConfigureAwait(false);
				try
				{
					// Only a success status is parsed, and every other status is handed to
					// OnRequestError with the endpoint and body.
					if (httpResponseMessage.IsSuccessStatusCode)
					{
                        using (Stream stream = await httpResponseMessage.Content.ReadAsStreamAsync().ConfigureAwait(false))
                        {
                            // The parsed root is cast to JsonObject, and a null result leaves the
                            // previously stored OAuthToken in place.
                            JsonObject jsonError = (JsonObject)new JsonParser(new StreamReader(stream)).Parse();
                            if (jsonError != null)
                            {
                                this.OAuthToken = new OAuthToken(jsonError);
                            }
                        }
					}
					else
					{
						await OnRequestError(httpResponseMessage, resource, parameters).ConfigureAwait(false);
					}
				}
				finally
				{
					// The finally blocks dispose both messages even when parsing or OnRequestError
					// throws.
					httpResponseMessage.Dispose();
				}
			}
			finally
			{
				httpRequestMessage.Dispose();
			}

			// The method returns the instance field, so it yields the prior token when this
			// response set none.
			return this.OAuthToken;
		}

		public async Task<OAuthToken> GetOAuthTokenAsync(string clientSecret)
		{
			if (clientSecret == null)
			{
				throw new ArgumentNullException(nameof(clientSecret));
			}

            // The secret is kept on the client so that RefreshOAuthTokenFromClientSecretAsync can
            // send it later.
            this.ClientSecret = clientSecret;

			string resource = GetAuthorityUrl(Tenant) + "/token";

			string parameters = "";
			parameters += "client_id=" + ClientId;
			parameters += "&scope=" + GetClientScopeAsSpaceDelimitedString(Scope);
			parameters += "&client_secret=" + Uri.EscapeDataString(clientSecret);
			parameters += "&grant_type=client_credentials";

			HttpRequestMessage httpRequestMessage = new HttpRequestMessage(HttpMethod.Post, resource);
			httpRequestMessage.Content = new StringContent(parameters, RequestEncoding, "application/x-www-form-urlencoded");

			try
			{
				HttpResponseMessage httpResponseMessage = await SendAsync(httpRequestMessage, true).ConfigureAwait(false);
				try
				{
					if (httpResponseMessage.IsSuccessStatusCode)
					{
                        using (Stream stream = await httpResponseMessage.Content.ReadAsStreamAsync().ConfigureAwait(false))
                        {
                            JsonObject jsonError = (JsonObject)new JsonParser(new StreamReader(stream)).Parse();
                            if (jsonError != null)
                            {
                                this.OAuthToken = new OAuthToken(jsonError);
                            }
                        }
					}
					else
					{
						await OnRequestError(httpResponseMessage, resource, parameters).ConfigureAwait(false);
					}
				}
				finally
				{
					httpResponseMessage.Dispose();
				}
			}
			finally
			{
				httpRequestMessage.Dispose();
			}

			return this.OAuthToken;
		}

		public async Task<OAuthToken> GetOAuthTokenWithClientAssertionAsync(string clientAssertion)
		{
			if (clientAssertion == null)
			{
				throw new ArgumentNullException(nameof(clientAssertion));
			}

			// The assertion replaces the secret as client proof and is stored on the client like
			// the other credentials.
			this.ClientAssertion = clientAssertion;

			string resource = GetAuthorityUrl(Tenant) + "/token";

			string parameters = "";
			parameters += "client_id=" + ClientId;
			parameters += "&scope=" + GetClientScopeAsSpaceDelimitedString(Scope);
			parameters += "&client_assertion=" + clientAssertion;
			parameters += "&grant_type=client_credentials";
			// This declares the assertion to be a JWT bearer token, which the client_credentials
			// grant needs alongside client_assertion.
			parameters += "&client_assertion_type=urn:ietf:params:oauth:client-assertion-type:jwt-bearer";

			HttpRequestMessage httpRequestMessage = new HttpRequestMessage(HttpMethod.Post, resource);
			httpRequestMessage.Content = new StringContent(parameters, RequestEncoding, "application/x-www-form-urlencoded");

			try
			{
				HttpResponseMessage httpResponseMessage = await SendAsync(httpRequestMessage, true).ConfigureAwait(false);
				try
				{
					if (httpResponseMessage.IsSuccessStatusCode)
					{
                        using (Stream stream = await httpResponseMessage.Content.ReadAsStreamAsync().ConfigureAwait(false))
                        {
                            JsonObject jsonError = (JsonObject)new JsonParser(new StreamReader(stream)).Parse();
                            if (jsonError != null)
                            {
                                this.OAuthToken = new OAuthToken(jsonError);
                            }
                        }
					}
					else
					{
						await OnRequestError(httpResponseMessage, resource, parameters).ConfigureAwait(false);
					}
				}
				finally
				{
					httpResponseMessage.Dispose();
				}
			}
			finally
			{
				httpRequestMessage.Dispose();
			}

			return this.OAuthToken;
		}

		public async Task<OAuthToken> RefreshOAuthTokenFromClientSecretAsync(string oAuthTokenRefreshToken)
		{
			// Only the refresh token comes from the caller; ClientId, Tenant, Scope and
			// ClientSecret come from the client's current state.
			return await RefreshOAuthToken(ClientId, Tenant, oAuthTokenRefreshToken, Scope, ClientSecret).ConfigureAwait(false);
		}
    }
}
