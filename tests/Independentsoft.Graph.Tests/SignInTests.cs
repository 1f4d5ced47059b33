using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Independentsoft.Graph.QueryOptions;
using Independentsoft.Graph.Users;
using Xunit;

namespace Independentsoft.Graph.Tests
{
    public class SignInTests
    {
        [Fact]
        public void SignInUrls()
        {
            GraphClient client = new GraphClient(Service.ClientId, Service.Tenant);
            client.Scope.Add("User.Read");
            client.Scope.Add("Mail.Send");

            string signIn = client.GetSignInRequestUri("https://localhost/cb", "code id_token", null, "s1");
            string code = client.GetAuthorizationCodeRequestUri("https://localhost/cb", null, "s2");

            Assert.StartsWith("https://login.microsoftonline.com/contoso.onmicrosoft.com/oauth2/v2.0/authorize?client_id=" + Service.ClientId + "&scope=User.Read%20Mail.Send&redirect_uri=https://localhost/cb&response_type=code id_token&response_mode=form_post&state=s1&nonce=", signIn);
            Assert.Equal("https://login.microsoftonline.com/contoso.onmicrosoft.com/oauth2/v2.0/authorize?client_id=" + Service.ClientId + "&scope=User.Read%20Mail.Send&response_type=code&redirect_uri=https://localhost/cb&response_mode=query&state=s2", code);
            Assert.Throws<NullReferenceException>(() => new GraphClient().GetSignInRequestUri("https://localhost/cb"));
            Assert.Equal("https://localhost/cb?app=mail&lang=en", System.Web.HttpUtility.ParseQueryString(new Uri(client.GetSignInRequestUri("https://localhost/cb?app=mail&lang=en")).Query)["redirect_uri"]);
        }

        [Fact]
        public async Task TokenByPasswordAndSignedInUser()
        {
            GraphClient client = Service.SignedIn();
            new GraphClient(new GatewayDown());

            User me = await client.GetUser();

            Assert.Equal("adele@contoso.com", me.PrincipalName);
            Assert.NotNull(client.OAuthToken.RefreshToken);
        }

        [Fact]
        public async Task TokenByClientSecret()
        {
            GraphClient client = new GraphClient(Service.Create()) { ClientId = Service.ClientId, Tenant = Service.Tenant, ClientSecret = Service.ClientSecret };

            Assert.Equal("Alex", (await client.GetUser("alex@contoso.com")).DisplayName);

            GraphException e = await Assert.ThrowsAsync<GraphException>(() => client.GetUser());
            Assert.Equal("BadRequest", e.Code);

            client = new GraphClient(new GraphService.GraphServiceHandler(null, new Dictionary<string, string> { [Service.ClientId] = "s3+cr/t=" })) { ClientId = Service.ClientId, ClientSecret = "s3+cr/t=" };
            Assert.Empty(await client.GetUsers());

            client = new GraphClient(Service.Create()) { ClientId = Service.ClientId, ClientSecret = "wrong" };
            Assert.Equal("invalid_client", (await Assert.ThrowsAsync<GraphException>(() => client.GetUsers())).Code);
        }

        [Fact]
        public async Task TokenByAuthorizationCode()
        {
            GraphService.GraphServiceHandler service = Service.Create();
            GraphClient client = new GraphClient(service) { ClientId = Service.ClientId, Tenant = Service.Tenant };
            string redirect = "https://localhost/cb";
            string code = service.SignIn(client.GetAuthorizationCodeRequestUri(redirect), "alex@contoso.com", "Alex-Pass2");

            await client.GetOAuthTokenWithAuthorizationCode(code, redirect);

            Assert.Equal("alex@contoso.com", (await client.GetUser()).PrincipalName);
            Assert.Equal("invalid_grant", (await Assert.ThrowsAsync<GraphException>(() => client.GetOAuthTokenWithAuthorizationCode(code, redirect))).Code);

            // PKCE with the RFC 7636 example: the code is redeemed with the verifier of the challenge sent at sign-in.
            code = service.SignIn(client.GetAuthorizationCodeRequestUri(redirect) + "&code_challenge=E9Melhoa2OwvFrEMTJguCHaoeK1t8URWbuGJSstw-cM&code_challenge_method=S256", "adele@contoso.com", "Adele-Pass1");
            await client.GetOAuthTokenWithAuthorizationCode(code, redirect, "dBjftJeZ4CVP-mB92K27uhbUJU1p1r_wW1gFWFOEjXk");
            Assert.Equal("adele@contoso.com", (await client.GetUser()).PrincipalName);
        }

        [Fact]
        public async Task TokenByDeviceCode()
        {
            GraphService.GraphServiceHandler service = Service.Create();
            GraphClient client = new GraphClient(service) { ClientId = Service.ClientId, Tenant = Service.Tenant };

            DeviceAuthorizationCode deviceCode = await client.RequestDeviceAuthorizationName();
            Assert.Contains(deviceCode.UserCode, deviceCode.Message);
            Assert.Equal("authorization_pending", (await Assert.ThrowsAsync<GraphException>(() => client.GetOAuthTokenWithDeviceCode(deviceCode.DeviceCode))).Code);

            service.ApproveDeviceCode(deviceCode.UserCode, "alex@contoso.com", "Alex-Pass2");
            await client.GetOAuthTokenWithDeviceCode(deviceCode.DeviceCode);

            Assert.Equal("alex@contoso.com", (await client.GetUser()).PrincipalName);
        }

        [Fact]
        public async Task ExpiredTokenIsRefreshed()
        {
            GraphService.GraphServiceHandler service = Service.Create();
            service.TokenLifetime = TimeSpan.FromSeconds(20);
            GraphClient client = Service.SignedIn(service);

            await client.GetUser();
            string first = client.OAuthToken.AccessToken;
            await client.GetUser();

            Assert.NotEqual(first, client.OAuthToken.AccessToken);
            Assert.Equal("invalid_grant", (await Assert.ThrowsAsync<GraphException>(() => client.RefreshOAuthToken(Service.ClientId, Service.Tenant, "not-issued"))).Code);
        }

        [Fact]
        public async Task WrongPasswordOrNoTokenRefused()
        {
            GraphClient client = Service.SignedIn();
            client.Password = "wrong";

            GraphException e = await Assert.ThrowsAsync<GraphException>(() => client.GetUser());
            Assert.Equal("invalid_grant", e.Code);
            Assert.EndsWith("/oauth2/v2.0/token", e.RequestUri);

            client = new GraphClient(Service.Create()) { ClientId = Service.ClientId };
            Assert.Equal("InvalidAuthenticationToken", (await Assert.ThrowsAsync<GraphException>(() => client.GetUsers())).Code);
        }

        private class GatewayDown : System.Net.Http.HttpClientHandler
        {
            protected override Task<System.Net.Http.HttpResponseMessage> SendAsync(System.Net.Http.HttpRequestMessage request, System.Threading.CancellationToken cancellationToken)
            {
                return Task.FromResult(new System.Net.Http.HttpResponseMessage(System.Net.HttpStatusCode.BadGateway) { Content = new System.Net.Http.StringContent("<html>Bad Gateway</html>") });
            }
        }

        [Fact]
        public async Task ErrorWithoutJsonBodyStillThrows()
        {
            GraphClient client = new GraphClient(new GatewayDown()) { ClientId = Service.ClientId };
            client.OAuthToken = new OAuthToken("token", null, DateTime.Now.AddHours(1));

            GraphException e = await Assert.ThrowsAsync<GraphException>(() => client.GetUser());

            Assert.Equal("BadGateway", e.Code);
        }

        [Fact]
        public async Task ListUsersFollowingNextLinksAndFiltered()
        {
            GraphClient client = Service.SignedIn();

            IList<User> users = await client.GetUsers(new Query { Top = 1 });
            IList<User> filtered = await client.GetUsers(new Query { Filter = new IsEqualTo("displayName", "Alex") });
            await client.CreateUser(new User { DisplayName = "Allan" });

            Assert.Equal(new[] { "adele@contoso.com", "alex@contoso.com" }, new[] { users[0].PrincipalName, users[1].PrincipalName });
            Assert.Equal("alex@contoso.com", Assert.Single(filtered).PrincipalName);
            Assert.Equal(new[] { "Alex", "Allan" }, (await client.GetUsers(new Query { Top = 1, Filter = new StartsWith("displayName", "Al") })).Select(u => u.DisplayName));
        }

        [Fact]
        public async Task UserUpdatedAndSeenInChanges()
        {
            GraphClient client = Service.SignedIn();
            UserChanges changes = await client.GetUserChanges();
            User alex = await client.GetUser("alex@contoso.com");

            alex.JobTitle = "Buyer";
            alex.OnPremisesExtensionAttributes = new OnPremisesExtensionAttributes { ExtensionAttribute1 = "Cost-42" };
            await client.UpdateUser(alex, new List<string> { "jobTitle", "onPremisesExtensionAttributes" });
            UserChanges next = await client.GetUserChanges(changes.DeltaLink);

            Assert.Equal(2, changes.Users.Count);
            Assert.Equal("Buyer", Assert.Single(next.Users).JobTitle);
            Assert.Equal("Cost-42", (await client.GetUser("alex@contoso.com")).OnPremisesExtensionAttributes.ExtensionAttribute1);
            User allan = await client.CreateUser(new User { DisplayName = "Allan", OnPremisesExtensionAttributes = new OnPremisesExtensionAttributes { ExtensionAttribute2 = "Site-7" } });
            Assert.Equal("Site-7", (await client.GetUser(allan.Id)).OnPremisesExtensionAttributes.ExtensionAttribute2);
        }
    }
}
