using System;
using System.Collections.Generic;
using System.IO;
using System.Net.Http;
using System.Text;
using System.Net.Http.Headers;
using Independentsoft.Graph.Users;

namespace Independentsoft.Graph
{
    public partial class GraphClient
    {
        private readonly string userAgent = "graphclient.example graph client.microsoft.20200128.1";
        public OAuthToken OAuthToken;

        private readonly IList<string> scopes = new List<string>();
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
        public Encoding RequestEncoding = System.Text.Encoding.UTF8;
        private static System.Net.Http.HttpClient httpClient;
        private string cachedValue;

        public IList<HttpHeader> RequestHttpHeaders = new List<HttpHeader>();

        public IList<HttpHeader> ResponseHttpHeaders = new List<HttpHeader>();

        public GraphClient()
        {
            ServicePointLifetime.Configure();

            httpClient = new System.Net.Http.HttpClient();
            httpClient.DefaultRequestHeaders.Add("User-Agent", userAgent);
        }

        public GraphClient(System.Net.Http.HttpClientHandler httpClientHandler)
        {
            ServicePointLifetime.Configure();

            httpClient = new System.Net.Http.HttpClient(httpClientHandler);
            httpClient.DefaultRequestHeaders.Add("User-Agent", userAgent);
        }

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

            string text = this.GetAuthority() + "/oauth2/v2.0/authorize?client_id=" + this.ClientId;

            text = text + "&scope=" + Util.GetClientScopeAsSpaceDelimitedString(Scope);

            if (redirectUri != null)
            {
                text = text + "&redirect_uri=" + redirectUri;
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
                byte[] nonceBytes = new byte[4];
                using (var generator = System.Security.Cryptography.RandomNumberGenerator.Create())
                {
                    generator.GetBytes(nonceBytes);
                }
                text = text + "&nonce=" + (BitConverter.ToInt32(nonceBytes, 0) & int.MaxValue).ToString();
            }

            if (loginHint != null)
            {
                text = text + "&login_hint=" + loginHint;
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

            string text = this.GetAuthority() + "/oauth2/v2.0/authorize?client_id=" + this.ClientId;

            text = text + "&scope=" + Util.GetClientScopeAsSpaceDelimitedString(Scope);
            text = text + "&response_type=code";
            text = text + "&redirect_uri=" + redirectUri;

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
    }
}
