using System;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using System.Xml.Linq;
using BraveNor;
using FendaVel.Desktop.DependencyConfiguration;
using FendaVel.ServiceGateways.Interfaces.OnlineSession;
using Microsoft.Data.Sqlite;
using Xunit;

namespace FendaVelInternGateway.Tests
{
    // Each test gets its own administration database (SQLite file in a temp folder), opened through the gateway.
    public class GatewayTests : IDisposable
    {
        private readonly string _folder = Path.Combine(Path.GetTempPath(), "gway-" + Guid.NewGuid().ToString("N"));
        private readonly clsGWayFendaVel _gway;

        public GatewayTests()
        {
            Directory.CreateDirectory(_folder);
            Sql(@"CREATE TABLE tblRelatie (fldRelatieID INTEGER PRIMARY KEY, fldRelatiecode INTEGER, fldNaam TEXT, fldKlant INTEGER, fldLeverancier INTEGER);
CREATE TABLE tblVerkoopOrder (fldVerkoopOrderID INTEGER PRIMARY KEY, fldOrderNummer INTEGER, fldBackOrderVolgNummer INTEGER, fldDatum TEXT, fldVerzendRelatieID INTEGER, fldVerwerkt INTEGER,
  fldIncassoMachtigingIDDoorlopend INTEGER, fldIncassoMachtigingIDEenmalig INTEGER, fldIncassoMachtigingsOmschrijving TEXT, fldIncassoMachtigingAfsluitDatum TEXT, fldIncassoMachtigingsKenmerk TEXT, fldIncassoMachtigingSoort INTEGER);
CREATE TABLE tblInkoopOrder (fldInkoopOrderID INTEGER PRIMARY KEY, fldOrderNummer INTEGER, fldBackOrderVolgNummer INTEGER, fldDatum TEXT, fldLeverancierRelatieID INTEGER, fldOmschrijving TEXT, fldVerwerkt INTEGER);
INSERT INTO tblRelatie VALUES (1, 100, 'Bakkerij Jansen', 1, 0), (2, 200, 'Molen De Hoop', 0, 1), (3, 300, 'Van Dijk BV', 1, 1);
INSERT INTO tblVerkoopOrder (fldVerkoopOrderID, fldOrderNummer, fldBackOrderVolgNummer, fldDatum, fldVerzendRelatieID, fldVerwerkt) VALUES
  (11, 5001, 0, '2024-03-01', 1, 0), (12, 5001, 1, '2024-04-01', 1, 0), (13, 5002, 0, '2024-05-01', 3, 1);
INSERT INTO tblInkoopOrder VALUES (21, 7001, 0, '2024-03-01', 2, 'Meel', 0), (22, 7001, 1, '2024-04-01', 2, 'Meel, rest', 0), (23, 7002, 0, '2024-05-01', 3, 'Suiker', 1);");
            _gway = new clsGWayFendaVel();
            _gway.mtdGWayAdmiOpenen(_folder, "Bakkerij");
        }

        public void Dispose()
        {
            _gway.Dispose();
            SqliteConnection.ClearAllPools();
            Directory.Delete(_folder, true);
        }

        private object Sql(string sql, string naam = "Bakkerij")
        {
            using (var connection = new SqliteConnection("Data Source=" + Path.Combine(_folder, naam + ".sqlite")))
            using (var command = new SqliteCommand(sql, connection))
            {
                connection.Open();
                return command.ExecuteScalar();
            }
        }

        [Fact]
        public void Login_RefusesWrongPassword_IsLoggedOn_LogOut()
        {
            ((OnlineSession)DependencyRoot.RootContainer.Resolve<IOnlineSession>()).RegisterUser("jan", "geheim");
            BraveNor.LoginResult refused = _gway.Login("jan", "fout");
            Assert.False(refused.Success);
            Assert.False(string.IsNullOrEmpty(refused.ErrorMessage));
            Assert.False(_gway.IsLoggedOn());

            Assert.True(_gway.Login("jan", "geheim").Success);
            Assert.True(_gway.IsLoggedOn());
            _gway.LogOut();
            Assert.False(_gway.IsLoggedOn());
        }

        [Fact]
        public void VerkoopOrder_ReadByIdAndByNummer()
        {
            clsGWayVerkoopOrder order = _gway.mtdGWayVerkoopOrderByIDGet(13);
            Assert.Equal(13, order.prpOrderIDGet);
            Assert.False(order.prpMagGewijzigd);
            Assert.Contains(_gway.mtdGWayVerkoopOrderByNummerGet(5001).prpOrderIDGet, new[] { 11, 12 });
            Assert.Equal(12, _gway.mtdGWayVerkoopOrderByNummerGet(5001, 1).prpOrderIDGet);
        }

        [Fact]
        public void VerkoopOrderOpslaan_StoresMandate_RefusesUnchangeableOrder()
        {
            clsGWayVerkoopOrder order = _gway.mtdGWayVerkoopOrderByIDGet(11);
            order.prpEenmaligeMachtigingId = 7;
            order.prpEenmaligeMachtigingsOmschrijving = "Eenmalige machtiging";
            order.prpEenmaligeMachtigingsDatum = new DateTime(2024, 6, 30);
            order.prpEenmaligeMachtigingsKenmerk = "MND-7";
            _gway.mtdGWayVerkoopOrderOpslaan(order);

            clsGWayVerkoopOrder saved = _gway.mtdGWayVerkoopOrderByIDGet(11);
            Assert.Null(saved.prpDoorlopendeMachtigingId);
            Assert.Equal(7, saved.prpEenmaligeMachtigingId);
            Assert.Equal("Eenmalige machtiging", saved.prpEenmaligeMachtigingsOmschrijving);
            Assert.Equal(new DateTime(2024, 6, 30), saved.prpEenmaligeMachtigingsDatum);
            Assert.Equal("MND-7", saved.prpEenmaligeMachtigingsKenmerk);
            Assert.Equal(2L, Sql("SELECT fldIncassoMachtigingSoort FROM tblVerkoopOrder WHERE fldVerkoopOrderID = 11")); // encmsEenmalig

            Exception refused = Assert.ThrowsAny<Exception>(() => _gway.mtdGWayVerkoopOrderOpslaan(_gway.mtdGWayVerkoopOrderByIDGet(13)));
            Assert.Equal("Deze verkooporder mag niet worden gewijzigd.", refused.Message);
        }

        [Fact]
        public void InkoopOrder_ReadByIdAndByNummer()
        {
            clsGWayInkoopOrder order = _gway.mtdGWayInkoopOrderByIDGet(23);
            Assert.Equal("Suiker", order.prpOmschrijving);
            Assert.False(order.prpMagGewijzigd);
            Assert.Contains(_gway.mtdGWayInkoopOrderByNummerGet(7001).prpOrderIDGet, new[] { 21, 22 });
            Assert.Equal(22, _gway.mtdGWayInkoopOrderByNummerGet(7001, 1).prpOrderIDGet);
        }

        [Fact]
        public void InkoopOrderOpslaan_StoresChanges_RefusesUnchangeableOrder()
        {
            clsGWayInkoopOrder order = _gway.mtdGWayInkoopOrderByIDGet(21);
            order.prpOmschrijving = "Meel, 20 zakken";
            _gway.mtdGWayInkoopOrderOpslaan(order);
            Assert.Equal("Meel, 20 zakken", _gway.mtdGWayInkoopOrderByIDGet(21).prpOmschrijving);

            Exception refused = Assert.ThrowsAny<Exception>(() => _gway.mtdGWayInkoopOrderOpslaan(_gway.mtdGWayInkoopOrderByIDGet(23)));
            Assert.Equal("Deze inkooporder mag niet worden gewijzigd.", refused.Message);
        }

        [Fact]
        public void OrderIDsMetRelatieSoortEnCode_OfCustomerAndOfSupplier()
        {
            Assert.Equal(new[] { 11, 12 }, _gway.mtdGWayOrderIDsMetRelatieSoortEnCodeGet(enmGWayRelatieSoort.encGWayRSKlant, 100).OrderBy(id => id));
            Assert.Equal(new[] { 21, 22 }, _gway.mtdGWayOrderIDsMetRelatieSoortEnCodeGet(enmGWayRelatieSoort.encGWayRSLeverancier, 200).OrderBy(id => id));
            Assert.Empty(_gway.mtdGWayOrderIDsMetRelatieSoortEnCodeGet(enmGWayRelatieSoort.encGWayRSKlant, 200));
        }

        [Fact]
        public void VerkoopOrderNummerToOrderID_GivesNewestOrZero()
        {
            Assert.Equal(12, _gway.mtdGWayVerkoopOrderNummerToOrderID(5001));
            Assert.Equal(0, _gway.mtdGWayVerkoopOrderNummerToOrderID(9999));
        }

        [Fact]
        public void AuditfileMaken_WritesAuditFile()
        {
            string file = Path.Combine(_folder, "Bakkerij-2024.xaf");
            _gway.AuditfileMaken(new AuditFileSettings { FileName = file, Boekjaar = 2024 });

            XNamespace xaf = "http://www.auditfiles.nl/XAF/3.2";
            XDocument audit = XDocument.Load(file);
            Assert.Equal("2024", audit.Root.Element(xaf + "header").Element(xaf + "fiscalYear").Value);
            Assert.Equal("Bakkerij", audit.Root.Element(xaf + "company").Element(xaf + "companyName").Value);
            Assert.Equal(new[] { "C", "S", "B" }, audit.Descendants(xaf + "custSupTp").Select(e => e.Value));
        }

        [Fact]
        public async Task GetBuitenlandseBtwSettings_ReadsHostSettings()
        {
            const string settingsTable = "CREATE TABLE tblBoekhoudingInstellingen (fldFactureerBuitenlandseBtw INTEGER, fldFactureerBuitenlandseBtwActive INTEGER);";
            Sql(settingsTable + "INSERT INTO tblBoekhoudingInstellingen VALUES (1, 0);");
            Sql(settingsTable + "INSERT INTO tblBoekhoudingInstellingen VALUES (0, 1);", "Molen");

            BuitenlandseBtwSettings settings = await _gway.GetBuitenlandseBtwSettings();
            Assert.True(settings.FactureerBuitenlandseBtw);
            Assert.False(settings.FactureerBuitenlandseBtwActive);

            _gway.mtdGWayAdmiOpenen(_folder, "Molen");
            settings = await _gway.GetBuitenlandseBtwSettings();
            Assert.False(settings.FactureerBuitenlandseBtw);
            Assert.True(settings.FactureerBuitenlandseBtwActive);
        }

        [Fact]
        public void Land_IdByCodeOrNaam_NaamIsoAndCode()
        {
            var support = new clsGwaySupport();
            Assert.Equal(3, support.mtdGWayLandIDRead("D", ""));
            Assert.Equal(2, support.mtdGWayLandIDRead("", "België"));
            Assert.Equal(1, support.mtdGWayLandIDRead("XX", "Atlantis"));
            Assert.Equal("Duitsland", support.mtdGWayLandNaamRead(3));
            Assert.Equal("DE", support.mtdGWayLandCodeISORead(3));
            Assert.Equal("D", support.mtdGWayLandCodeRead(3));
        }

        [Fact]
        public void FoutBoodschap_AfterFailedCall()
        {
            Assert.ThrowsAny<Exception>(() => _gway.mtdGWayVerkoopOrderByIDGet(999));
            Assert.Equal("mtdGWayVerkoopOrderByIDGet:\r\nVerkooporder 999 bestaat niet.", new clsGwaySupport().mtdGWayFoutBoodschap("mtdGWayVerkoopOrderByIDGet"));
        }
    }
}
