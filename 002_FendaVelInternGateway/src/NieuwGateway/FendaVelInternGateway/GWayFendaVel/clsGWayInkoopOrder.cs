using System;
using ssInkoop;

namespace BraveNor
{
    [Serializable]
    public class clsGWayInkoopOrder
    {
        private int varOrderID;
        private bool varMagGewijzigd;

        public int prpOrderIDGet => varOrderID;
        public bool prpMagGewijzigd => varMagGewijzigd;
        public string prpOmschrijving { get; set; }

        public void mtdCopyFromOrder(clsInkOrder parOrder)
        {
            varOrderID = parOrder.prpInkoopOrderIDGet;
            varMagGewijzigd = parOrder.prpMagGewijzigdGet;
            prpOmschrijving = parOrder.prpOmschrijving;
        }

        public void mtdCopyToOrder(clsInkOrder parOrder)
        {
            parOrder.prpOmschrijving = prpOmschrijving;
            parOrder.mtdDbWrite();
        }
    }
}
