using System;
using System.Xml.Linq;
using CodeArchitects.VB6Library;
using ssDbRecordTree;
using ssDbToegang;

namespace BraveNor
{
    // Writes the XML audit file (XAF) of the open administration for one fiscal year: header and relations.
    public class AuditFileWriter
    {
        public void WriteFile(clsDatabase db, AuditFileSettings settings)
        {
            XNamespace xaf = "http://www.auditfiles.nl/XAF/3.2";
            var relaties = new XElement(xaf + "customersSuppliers");
            clsRecordset rs = db.mtdRecordsetCreate("SELECT fldRelatiecode, fldNaam, fldKlant, fldLeverancier FROM tblRelatie ORDER BY fldRelatiecode");
            for (; !rs.prpRecordsetEnd; rs.mtdMoveNext())
            {
                bool klant = Conv.AsInt32(rs.mtdRsFieldValueGet("fldKlant")) != 0, leverancier = Conv.AsInt32(rs.mtdRsFieldValueGet("fldLeverancier")) != 0;
                relaties.Add(new XElement(xaf + "customerSupplier",
                    new XElement(xaf + "custSupID", rs.mtdRsFieldValueGet("fldRelatiecode")),
                    new XElement(xaf + "custSupName", rs.mtdRsFieldValueGet("fldNaam")),
                    new XElement(xaf + "custSupTp", klant && leverancier ? "B" : klant ? "C" : leverancier ? "S" : "O")));
            }
            new XDocument(new XElement(xaf + "auditfile",
                new XElement(xaf + "header",
                    new XElement(xaf + "fiscalYear", settings.Boekjaar),
                    new XElement(xaf + "startDate", $"{settings.Boekjaar}-01-01"),
                    new XElement(xaf + "endDate", $"{settings.Boekjaar}-12-31"),
                    new XElement(xaf + "curCode", "EUR"),
                    new XElement(xaf + "dateCreated", DateTime.Today.ToString("yyyy-MM-dd")),
                    new XElement(xaf + "softwareDesc", "FendaVel gateway"),
                    new XElement(xaf + "softwareVersion", typeof(AuditFileWriter).Assembly.GetName().Version.ToString())),
                new XElement(xaf + "company",
                    new XElement(xaf + "companyName", db.prpNaamGet),
                    new XElement(xaf + "taxRegistrationCountry", "NL"),
                    relaties))).Save(settings.FileName);
        }
    }
}
