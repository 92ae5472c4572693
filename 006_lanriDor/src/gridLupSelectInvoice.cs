/*
 * Pairs a long id_InvoiceSel with a string InvoiceSel, each stored through a setter that skips
 * equal values; the two are not linked.
 */
namespace lanriDor
{
    public class gridLupSelectInvoice
    {
        private long _id_InvoiceSel;

        public long id_InvoiceSel
        {
            get { return _id_InvoiceSel; }
            set 
            {
                if (_id_InvoiceSel == value)
                    return;
                _id_InvoiceSel = value;
            }
        }
        /// <summary>
        /// Defaults to null until set, so assigning null to a new instance is skipped.
        /// </summary>
        private string _InvoiceSel;

        public string InvoiceSel
        {
            get { return _InvoiceSel; }
            set 
            {
                if (_InvoiceSel == value)
                    return;
                _InvoiceSel = value;
            }
        }
    }
}
