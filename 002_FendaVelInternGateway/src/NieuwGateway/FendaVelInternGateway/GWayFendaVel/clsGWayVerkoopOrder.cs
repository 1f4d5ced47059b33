using System;
using ssVerkoop;

namespace BraveNor
{
    [Serializable]
    public class clsGWayVerkoopOrder
    {
        private int varOrderID;
        private bool varMagGewijzigd;

        public int prpOrderIDGet => varOrderID;
        public bool prpMagGewijzigd => varMagGewijzigd;

        // --- Variants: the ids an Integer or Nothing, the date a Date or Nothing
        public object prpDoorlopendeMachtigingId { get; set; }
        public object prpEenmaligeMachtigingId { get; set; }
        public object prpEenmaligeMachtigingsOmschrijving { get; set; }
        public object prpEenmaligeMachtigingsDatum { get; set; }
        public object prpEenmaligeMachtigingsKenmerk { get; set; }

        public void mtdCopyFromOrder(clsOrder parOrder)
        {
            varOrderID = parOrder.prpOrderIDGet;
            varMagGewijzigd = parOrder.prpMagGewijzigdGet;
            prpDoorlopendeMachtigingId = parOrder.prpIncassoMachtigingIDDoorlopendGet;
            prpEenmaligeMachtigingId = parOrder.prpIncassoMachtigingIDEenmaligGet;
            prpEenmaligeMachtigingsOmschrijving = parOrder.prpIncassoMachtigingsOmschrijvingGet;
            prpEenmaligeMachtigingsDatum = parOrder.prpIncassoMachtigingAfsluitDatumGet;
            prpEenmaligeMachtigingsKenmerk = parOrder.prpIncassoMachtigingsKenmerkGet;
        }

        // --- The mandate fields are already set on the order by mtdGWayVerkoopOrderOpslaan: store it
        public void mtdCopyToOrder(clsOrder parOrder)
        {
            parOrder.mtdOpslaan();
        }
    }
}
