// The caller's part: the host's administration database and user are made first, as the host (stubs/FendaVelHost)
// would have them; then login, open the administration, read a sales order, print it, logout.
using System;
using System.IO;
using BraveNor;
using FendaVel.Desktop.DependencyConfiguration;
using FendaVel.ServiceGateways.Interfaces.OnlineSession;
using Microsoft.Data.Sqlite;

string folder = Path.Combine(Path.GetTempPath(), "FendaVelGatewayExample");
Directory.CreateDirectory(folder);
string database = Path.Combine(folder, "Demo.sqlite");
File.Delete(database);
using (var connection = new SqliteConnection("Data Source=" + database))
{
    connection.Open();
    new SqliteCommand(@"CREATE TABLE tblVerkoopOrder (fldVerkoopOrderID INTEGER PRIMARY KEY, fldOrderNummer INTEGER, fldBackOrderVolgNummer INTEGER, fldDatum TEXT, fldVerzendRelatieID INTEGER, fldVerwerkt INTEGER,
  fldIncassoMachtigingIDDoorlopend INTEGER, fldIncassoMachtigingIDEenmalig INTEGER, fldIncassoMachtigingsOmschrijving TEXT, fldIncassoMachtigingAfsluitDatum TEXT, fldIncassoMachtigingsKenmerk TEXT, fldIncassoMachtigingSoort INTEGER);
INSERT INTO tblVerkoopOrder VALUES (1, 1001, 0, '2024-05-14', 1, 0, NULL, 4, 'Eenmalige machtiging', '2024-06-30T00:00:00', 'MND-2024-4', 2);", connection).ExecuteNonQuery();
}
SqliteConnection.ClearAllPools();

using (var gway = new clsGWayFendaVel())
{
    ((OnlineSession)DependencyRoot.RootContainer.Resolve<IOnlineSession>()).RegisterUser("demo", "geheim");
    var login = gway.Login("demo", "geheim");
    Console.WriteLine($"Login: {(login.Success ? "gelukt" : "mislukt: " + login.ErrorMessage)}");

    gway.mtdGWayAdmiOpenen(folder, "Demo");
    clsGWayVerkoopOrder order = gway.mtdGWayVerkoopOrderByNummerGet(1001);
    Console.WriteLine($"Verkooporder 1001: id {order.prpOrderIDGet}, mag gewijzigd: {order.prpMagGewijzigd}");
    Console.WriteLine($"  eenmalige machtiging {order.prpEenmaligeMachtigingId}: {order.prpEenmaligeMachtigingsOmschrijving}, kenmerk {order.prpEenmaligeMachtigingsKenmerk}, tot {order.prpEenmaligeMachtigingsDatum:yyyy-MM-dd}");

    gway.LogOut();
    Console.WriteLine($"Ingelogd na logout: {gway.IsLoggedOn()}");
}
