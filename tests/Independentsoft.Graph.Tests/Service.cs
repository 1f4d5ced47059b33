using System.Collections.Generic;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Text;
using System.Text.Json.Nodes;
using System.Threading.Tasks;
using GraphService;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Independentsoft.Graph.Tests
{
    // The Graph stand-in with two users and one confidential client, and a client signed in as the first user.
    internal static class Service
    {
        public const string ClientId = "11111111-2222-3333-4444-555555555555";
        public const string ClientSecret = "app-secret";
        public const string Tenant = "contoso.onmicrosoft.com";

        public static GraphServiceHandler Create()
        {
            return new GraphServiceHandler(new Dictionary<string, string> { ["adele@contoso.com"] = "Adele-Pass1", ["alex@contoso.com"] = "Alex-Pass2" }, new Dictionary<string, string> { [ClientId] = ClientSecret });
        }

        public static GraphClient SignedIn(GraphServiceHandler service)
        {
            return new GraphClient(service) { ClientId = ClientId, Tenant = Tenant, Username = "adele@contoso.com", Password = "Adele-Pass1" };
        }

        public static GraphClient SignedIn()
        {
            return SignedIn(Create());
        }

        // Puts into the stand-in what no client call writes, the way any Graph caller would: a request carrying
        // the client's token. Returns the id of what it made.
        public static async Task<string> Seed(GraphServiceHandler service, GraphClient client, HttpMethod method, string path, string json)
        {
            if (client.OAuthToken == null)
            {
                await client.GetAccessToken();
            }

            using (HttpClient http = new HttpClient(service, false))
            {
                http.DefaultRequestHeaders.Authorization = new AuthenticationHeaderValue("Bearer", client.OAuthToken.AccessToken);
                HttpResponseMessage response = await http.SendAsync(new HttpRequestMessage(method, GraphServiceHandler.Root + path) { Content = new StringContent(json, Encoding.UTF8, "application/json") });
                Assert.True(response.IsSuccessStatusCode);
                return (string)JsonNode.Parse(await response.Content.ReadAsStringAsync())["id"];
            }
        }
    }
}
