// Stand-in for FendaVel's VB6-era library ssVerkoop: the sales order (row of tblVerkoopOrder) and its automatic filling.
using System;
using System.Globalization;
using CodeArchitects.VB6Library;
using ssBasis;
using ssDbRecordTree;
using ssMethods;

namespace ssVerkoop
{
    public class clsOrderBasis
    {
        protected clsAdministratie varAdministratie;
        protected int varOrderID;
        protected bool varVerwerkt;
        protected int? varIDDoorlopend;
        protected int? varIDEenmalig;
        protected string varMachtigingsOmschrijving;
        protected DateTime? varAfsluitDatum;
        protected string varKenmerk;
        protected enmMachtigingSoort varSoort;

        public void mtdInit(clsAdministratie parAdministratie) { varAdministratie = parAdministratie; }

        public int prpOrderIDGet => varOrderID;
        // A processed order may no longer be changed.
        public bool prpMagGewijzigdGet => !varVerwerkt;
        public int? prpIncassoMachtigingIDDoorlopendGet => varIDDoorlopend;
        public int? prpIncassoMachtigingIDDoorlopendSet { set => varIDDoorlopend = value; }
        public int? prpIncassoMachtigingIDEenmaligGet => varIDEenmalig;
        public int? prpIncassoMachtigingIDEenmaligSet { set => varIDEenmalig = value; }
        public string prpIncassoMachtigingsOmschrijvingGet => varMachtigingsOmschrijving;
        public string prpIncassoMachtigingsOmschrijvingSet { set => varMachtigingsOmschrijving = value; }
        public DateTime? prpIncassoMachtigingAfsluitDatumGet => varAfsluitDatum;
        public DateTime? prpIncassoMachtigingAfsluitDatumSet { set => varAfsluitDatum = value; }
        public string prpIncassoMachtigingsKenmerkGet => varKenmerk;
        public string prpIncassoMachtigingsKenmerkSet { set => varKenmerk = value; }
        public enmMachtigingSoort prpIncassoMachtigingSoortSet { set => varSoort = value; }
    }

    public class clsOrder : clsOrderBasis
    {
        // parMetRegels: also load the order lines; this stand-in's orders have none.
        public void mtdLaad(int parOrderID, bool parMetRegels)
        {
            clsRecordset rs = varAdministratie.prpDatabaseGet.mtdRecordsetCreate($"SELECT * FROM tblVerkoopOrder WHERE fldVerkoopOrderID = {parOrderID}");
            if (rs.prpRecordsetEmpty) throw new InvalidOperationException($"Verkooporder {parOrderID} bestaat niet.");
            varOrderID = parOrderID;
            varVerwerkt = Conv.AsInt32(rs.mtdRsFieldValueGet("fldVerwerkt")) != 0;
            varIDDoorlopend = rs.mtdRsFieldValueGet("fldIncassoMachtigingIDDoorlopend") is long doorlopend ? (int)doorlopend : (int?)null;
            varIDEenmalig = rs.mtdRsFieldValueGet("fldIncassoMachtigingIDEenmalig") is long eenmalig ? (int)eenmalig : (int?)null;
            varMachtigingsOmschrijving = (string)rs.mtdRsFieldValueGet("fldIncassoMachtigingsOmschrijving");
            varAfsluitDatum = rs.mtdRsFieldValueGet("fldIncassoMachtigingAfsluitDatum") is string datum ? DateTime.Parse(datum, CultureInfo.InvariantCulture) : (DateTime?)null;
            varKenmerk = (string)rs.mtdRsFieldValueGet("fldIncassoMachtigingsKenmerk");
            varSoort = (enmMachtigingSoort)Conv.AsInt32(rs.mtdRsFieldValueGet("fldIncassoMachtigingSoort"));
        }

        public void mtdOpslaan()
        {
            varAdministratie.prpDatabaseGet.mtdExecute(
                "UPDATE tblVerkoopOrder SET fldIncassoMachtigingIDDoorlopend = @p0, fldIncassoMachtigingIDEenmalig = @p1, fldIncassoMachtigingsOmschrijving = @p2, " +
                "fldIncassoMachtigingAfsluitDatum = @p3, fldIncassoMachtigingsKenmerk = @p4, fldIncassoMachtigingSoort = @p5 WHERE fldVerkoopOrderID = @p6",
                varIDDoorlopend, varIDEenmalig, varMachtigingsOmschrijving, varAfsluitDatum?.ToString("s"), varKenmerk, (int)varSoort, varOrderID);
        }
    }

    // Fills an order's details from its relation while active; the stand-in's orders have no details to fill, so it holds its settings only.
    public class clsOrderAutomatischVullen
    {
        private clsAdministratie varAdministratie;
        private bool varActief;
        private clsOrderBasis varOrder;

        public void mtdInit(clsAdministratie parAdministratie) { varAdministratie = parAdministratie; }

        public bool prpActiefLet { set => varActief = value; }

        public clsOrderBasis prpOrderLet { set => varOrder = value; }
    }
}
