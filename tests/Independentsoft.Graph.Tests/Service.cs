using System.Collections.Generic;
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
    }
}
