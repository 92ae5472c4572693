/*
 * Pairs a numeric invoice id with its text value; the two properties are independent and
 * unchecked.
 */
using System;

namespace lanriDor
{
    public class gridLupSelectInvoice
    {
        private Int64 _id_InvoiceSel;
        private String _InvoiceSel;

        public Int64 id_InvoiceSel
        {
            get { return _id_InvoiceSel; }
            set
            {
                // Skips only an equal value; otherwise the setter acts as a direct assignment.
                if (_id_InvoiceSel != value)
                {
                    _id_InvoiceSel = value;
                }
            }
        }

        public String InvoiceSel
        {
            get { return _InvoiceSel; }
            set
            {
                if (_InvoiceSel != value)
                {
                    _InvoiceSel = value;
                }
            }
        }
    }

}
