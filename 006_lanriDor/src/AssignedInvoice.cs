/*
 * Carries one invoice row as settable properties, each guarded so that an equal value is not
 * rewritten. The class has no access modifier, so it is internal and usable only within this
 * assembly. It has only the implicit parameterless constructor, so numbers start at 0 and strings
 * at null until set.
 */
using System;

namespace lanriDor
{
    class AssignedInvoice
    {
        private UInt64 _ID_PedimentoInvoice;

        public UInt64 ID_PedimentoInvoice
        {
            get { return _ID_PedimentoInvoice; }
            set
            {
                if (_ID_PedimentoInvoice == value)
                    return;
                _ID_PedimentoInvoice = value;
            }
        }
        private UInt64 _ID_Invoice;

        public UInt64 ID_Invoice
        {
            get { return _ID_Invoice; }
            set
            {
                if (_ID_Invoice == value)
                    return;
                _ID_Invoice = value;
            }
        }
        private String _Invoice;

        public String Invoice
        {
            get { return _Invoice; }
            set
            {
                if (_Invoice == value)
                    return;
                _Invoice = value;
            }
        }
        /// <summary>
        /// Kept as a string rather than a DateTime, so no parsing or format check happens when it
        /// is set.
        /// </summary>
        private String _InvoiceDate;

        public String InvoiceDate
        {
            get { return _InvoiceDate; }
            set
            {
                if (_InvoiceDate == value)
                    return;
                _InvoiceDate = value;
            }
        }
        /// <summary>
        /// Decimal equality ignores scale. With 5.0m stored, assigning 5.00m compares equal, takes
        /// the early return and keeps 5.0m, which shows if the value is later formatted.
        /// </summary>
        private decimal _InvoiceAmount;

        public decimal InvoiceAmount
        {
            get { return _InvoiceAmount; }
            set
            {
                if (_InvoiceAmount == value)
                    return;
                _InvoiceAmount = value;
            }
        }
        private UInt16 _InvoiceEstatus;

        public UInt16 InvoiceEstatus
        {
            get { return _InvoiceEstatus; }
            set
            {
                if (_InvoiceEstatus == value)
                    return;
                _InvoiceEstatus = value;
            }
        }
        private decimal _UsedMaterials;

        public decimal UsedMaterials

        {
            get { return _UsedMaterials; }
            set
            {
                if (_UsedMaterials == value)
                    return;
                _UsedMaterials = value;
            }
        }
    }
}
