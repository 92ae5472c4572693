/*
 * Holds one row of invoice data: a selection flag, the invoice's numeric and text identity, its
 * date and three int counts. Nothing ties these values together. totalRows, Available and Progress
 * are independent, and no code here derives one from another or keeps one within another.
 */
using System;

namespace lanriDor
{
    public class InvoiceAvailable
    {
        /// <summary>
        /// Starts false, like every bool field of a new object, because no constructor sets it.
        /// </summary>
        private bool _assignTo;
        private Int64 _id_invoice;
        private String _invoice;
        /// <summary>
        /// A DateTime that was never set reads as DateTime.MinValue, not null, so an unset
        /// invoice_date can only be spotted by comparing it with that value.
        /// </summary>
        private DateTime _invoice_date;
        private int _totalRows;
        private int _Available;
        private int _Progress;

        public bool assignTo
        {
            get { return _assignTo; }
            set
            {
                // The inequality check only skips storing an equal value. Nothing else happens in
                // either case, so every setter in this class acts as a plain assignment.
                if (_assignTo != value)
                {
                    _assignTo = value;
                }
            }
        }

        public Int64 id_invoice
        {
            get { return _id_invoice; }
            set
            {
                if (_id_invoice != value)
                {
                    _id_invoice = value;
                }
            }
        }

        public String invoice
        {
            get { return _invoice; }
            set
            {
                if (_invoice != value)
                {
                    _invoice = value;
                }
            }
        }

        public DateTime invoice_date
        {
            get { return _invoice_date; }
            set
            {
                if (_invoice_date != value)
                {
                    _invoice_date = value;
                }
            }
        }

        public int totalRows
        {
            get { return _totalRows; }
            set
            {
                if (_totalRows != value)
                {
                    _totalRows = value;
                }
            }
        }

        public int Available
        {
            get { return _Available; }
            set
            {
                if (_Available != value)
                {
                    _Available = value;
                }
            }
        }

        public int Progress
        {
            get { return _Progress; }
            set
            {
                if (_Progress != value)
                {
                    _Progress = value;
                }
            }
        }
    }
}
