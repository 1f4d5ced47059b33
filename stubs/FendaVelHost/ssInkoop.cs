// Stand-in for FendaVel's VB6-era library ssInkoop: the purchase order (row of tblInkoopOrder).
using System;
using CodeArchitects.VB6Library;
using ssBasis;
using ssDbRecordTree;
using ssDbToegang;

namespace ssInkoop
{
    public class clsInkOrder
    {
        private readonly clsDatabase varDatabase;

        // The administration's settings are not read by this stand-in.
        public clsInkOrder(clsDatabase parDatabase, clsInstellingen parInstellingen) { varDatabase = parDatabase; }

        public int prpInkoopOrderIDGet { get; private set; }
        public string prpOmschrijving { get; set; }
        // A processed order may no longer be changed.
        public bool prpMagGewijzigdGet { get; private set; }

        public void mtdDbRead(int parOrderID)
        {
            clsRecordset rs = varDatabase.mtdRecordsetCreate($"SELECT * FROM tblInkoopOrder WHERE fldInkoopOrderID = {parOrderID}");
            if (rs.prpRecordsetEmpty) throw new InvalidOperationException($"Inkooporder {parOrderID} bestaat niet.");
            prpInkoopOrderIDGet = parOrderID;
            prpOmschrijving = (string)rs.mtdRsFieldValueGet("fldOmschrijving");
            prpMagGewijzigdGet = Conv.AsInt32(rs.mtdRsFieldValueGet("fldVerwerkt")) == 0;
        }

        public void mtdDbWrite()
        {
            varDatabase.mtdExecute("UPDATE tblInkoopOrder SET fldOmschrijving = @p0 WHERE fldInkoopOrderID = @p1", prpOmschrijving, prpInkoopOrderIDGet);
        }
    }
}
