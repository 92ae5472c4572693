/*
 * Describes one invoice row with an assignTo flag, the invoice id, text and date, and the counts
 * totalRows, Available and Progress. All are guarded properties, and the class has no constructor.
 */
using System;

namespace lanriDor
{
    public class InvoiceAvailable
    {
        /// <summary>
        /// Defaults to false, so a new row starts with assignTo false until a caller sets it.
        /// </summary>
        private Boolean _assignTo;

        public Boolean assignTo
        {
            get { return _assignTo; }
            set
            {
                if (_assignTo == value)
                    return;
                _assignTo = value;
            }
        }
        /// <summary>
        /// An Int64 id; 0 is the default before assignment.
        /// </summary>
        private Int64 _id_invoice;

        public Int64 id_invoice
        {
            get { return _id_invoice; }
            set
            {
                if (_id_invoice == value)
                    return;
                _id_invoice = value;
            }
        }
        private string _invoice;

        public string invoice
        {
            get { return _invoice; }
            set
            {
                if (_invoice == value)
                    return;
                _invoice = value;
            }
        }
        /// <summary>
        /// A DateTime, unlike the string date in AssignedInvoice, so it defaults to
        /// DateTime.MinValue rather than null.
        /// </summary>
        private DateTime _invoice_date;

        public DateTime invoice_date
        {
            get { return _invoice_date; }
            set
            {
                if (_invoice_date == value)
                    return;
                _invoice_date = value;
            }
        }
        private int _totalRows;

        public int totalRows
        {
            get { return _totalRows; }
            set
            {
                if (_totalRows == value)
                    return;
                _totalRows = value;
            }
        }
        /// <summary>
        /// totalRows, Available and Progress are independent ints. No relation between them is
        /// enforced here, such as Available not exceeding totalRows.
        /// </summary>
        private int _Available;

        public int Available
        {
            get { return _Available; }
            set
            {
                if (_Available == value)
                    return;
                _Available = value;
            }
        }
        private int _Progress;

        public int Progress
        {
            get { return _Progress; }
            set
            {
                if (_Progress == value)
                    return;
                _Progress = value;
            }
        }
    }
}
