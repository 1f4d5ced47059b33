using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using GraphService;
using Independentsoft.Graph;
using Independentsoft.Graph.Users;

// The caller's part: a Graph service (here the in-process stand-in, holding one user),
// a client signed in with that user's name and password, and the signed-in user read back.
class Program
{
    static async Task Main()
    {
        GraphServiceHandler service = new GraphServiceHandler(new Dictionary<string, string> { ["adele@contoso.com"] = "Adele-Pass1" }, null);

        GraphClient client = new GraphClient(service);
        client.ClientId = "11111111-2222-3333-4444-555555555555";
        client.Tenant = "contoso.onmicrosoft.com";
        client.Username = "adele@contoso.com";
        client.Password = "Adele-Pass1";

        User me = await client.GetUser();

        Console.WriteLine("Signed in as " + me.DisplayName + " <" + me.PrincipalName + ">");
    }
}
