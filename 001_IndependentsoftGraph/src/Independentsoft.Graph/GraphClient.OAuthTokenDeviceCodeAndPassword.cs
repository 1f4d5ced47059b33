/*
 * Gets OAuth tokens from the tenant's authority token endpoint by posting form-encoded requests,
 * either with the device code grant or with the password grant. Each path stores its inputs on the
 * client, builds the body, sends it through SendAsync, and on success parses the JSON reply into
 * the shared OAuthToken property. On a failed status the response goes to OnRequestError instead.
 * The public username/password overloads all funnel into one private method, passing null for the
 * secret or assertion they lack.
 */
using Independentsoft.Json.Parser;
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Threading.Tasks;

namespace Independentsoft.Graph
{
	public partial class GraphClient
	{
		public async Task<OAuthToken> GetOAuthTokenWithDeviceCode(string deviceCode)
		{
			if (deviceCode == null)
			{
				throw new System.ArgumentNullException("deviceCode");
			}

			// Stored before the request is sent, so the property holds the new code even if the
			// token request later fails.
			DeviceCode = deviceCode;

			string uri = GetAuthorityUrl(Tenant) + "/token";
			string body = "";

			body += "client_id=" + ClientId;
			body += "&device_code=" + deviceCode;
			body += "&grant_type=urn:ietf:params:oauth:grant-type:device_code";
			// The scope is fixed here, unlike the password path, which builds it from Scope.
			body += "&scope=https://graph.microsoft.com/.default";


			using (HttpRequestMessage httpRequestMessage = new HttpRequestMessage(HttpMethod.Post, uri))
			{
				httpRequestMessage.Content = new StringContent(body, RequestEncoding, "application/x-www-form-urlencoded");

				using (HttpResponseMessage httpResponseMessage = await SendAsync(httpRequestMessage, true).ConfigureAwait(false))
				{
					if (httpResponseMessage.IsSuccessStatusCode)
					{
						using (var stream = await httpResponseMessage.Content.ReadAsStreamAsync().ConfigureAwait(false))
						{
							JsonObject jsonObject = (JsonObject)new JsonParser(new System.IO.StreamReader(stream)).Parse();
							// If parsing yields null, OAuthToken keeps its earlier value, and that
							// earlier value is what gets returned.
							if (jsonObject != null)
							{
								OAuthToken = new OAuthToken(jsonObject);
							}
						}
					}
					else
					{
						await OnRequestError(httpResponseMessage, uri, body).ConfigureAwait(false);
					}
				}
			}

			// Returns the property rather than a local, so after an error that OnRequestError does
			// not throw, the caller gets whatever token was stored before.
			return OAuthToken;
		}

		public async Task<OAuthToken> GetOAuthTokenWithUsernamePassword(string username, string password)
		{
			return await GetOAuthTokenWithUsernamePassword(username, password, null).ConfigureAwait(false);
		}

		public async Task<OAuthToken> GetOAuthTokenWithUsernamePassword(string username, string password, string clientSecret)
		{
			return await GetOAuthTokenWithUsernamePassword(username, password, clientSecret, null).ConfigureAwait(false);
		}

		public async Task<OAuthToken> GetOAuthTokenWithUsernamePassword(string username, string password, string clientSecret, string clientAssertion)
		{
			return await RequestOAuthTokenWithUsernamePassword(username, password, clientSecret, clientAssertion).ConfigureAwait(false);
		}

		private async Task<OAuthToken> RequestOAuthTokenWithUsernamePassword(string username, string password, string clientSecret, string clientAssertion)
		{
			if (username == null)
			{
				throw new System.ArgumentNullException("username");
			}

			// Username is saved before password is checked, so a null password still leaves the
			// new username set.
			Username = username;

			if (password == null)
			{
				throw new System.ArgumentNullException("password");
			}

			Password = password;

			string uri = GetAuthorityUrl(Tenant) + "/token";
			string body = "";

			body += "client_id=" + ClientId;
			body += "&scope=" + GetClientScopeAsSpaceDelimitedString(Scope);
			// Escaping keeps reserved characters from splitting the form fields, e.g. a password
			// "a&b=c" is sent as "a%26b%3Dc".
			body += "&username=" + Uri.EscapeDataString(username);
			body += "&password=" + Uri.EscapeDataString(password);
			body += "&grant_type=password";

			// Optional fields are appended and remembered on the client only when a value was
			// passed.
			if (clientSecret != null)
			{
				ClientSecret = clientSecret;
				body += "&client_secret=" + Uri.EscapeDataString(clientSecret);
			}

			if (clientAssertion != null)
			{
				ClientAssertion = clientAssertion;
				body += "&client_assertion=" + clientAssertion;
			}



			using (HttpRequestMessage httpRequestMessage = new HttpRequestMessage(HttpMethod.Post, uri))
			{
				httpRequestMessage.Content = new StringContent(body, RequestEncoding, "application/x-www-form-urlencoded");

				using (HttpResponseMessage httpResponseMessage = await SendAsync(httpRequestMessage, true).ConfigureAwait(false))
				{
					if (httpResponseMessage.IsSuccessStatusCode)
					{
						using (var stream = await httpResponseMessage.Content.ReadAsStreamAsync().ConfigureAwait(false))
						{
							JsonObject jsonObject = (JsonObject)new JsonParser(new System.IO.StreamReader(stream)).Parse();
							if (jsonObject != null)
							{
								OAuthToken = new OAuthToken(jsonObject);
							}
						}
					}
					else
					{
						// The URI and body are passed along with the response to the error
						// handler.
						await OnRequestError(httpResponseMessage, uri, body).ConfigureAwait(false);
					}
				}
			}

			return OAuthToken;
		}
	}
}
