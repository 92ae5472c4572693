/*
 * Describes one inventory adjustment: the account, cicode, pedimento and invoice (each both as an
 * ID and as text), the adjustment type, quantity, price, transaction date, reason, comment,
 * creator and creation date. Each property wraps a private field and a setter that returns early
 * on an equal value, so the object does no checking and derives nothing. ID and text pairs such as
 * id_invoice and invoice are stored independently and can disagree. With only the implicit
 * constructor, a fresh instance has zero IDs, null strings and DateTime.MinValue for both dates.
 */
using System;

namespace lanriDor
{
    public class InventoryAdjust
    {
        /// <summary>
        /// This is Int16, unlike the Int64 ids that follow, so the account id ranges only from
        /// -32768 to 32767.
        /// </summary>
        private Int16 _id_adjustAccount;

        public Int16 id_adjustAccount
        {
            get { return _id_adjustAccount; }
            set
            {
                if (_id_adjustAccount == value)
                    return;
                _id_adjustAccount = value;
            }
        }
        private Int64 _id_cicode;

        public Int64 id_cicode
        {
            get { return _id_cicode; }
            set
            {
                if (_id_cicode == value)
                    return;
                _id_cicode = value;
            }
        }
        private Int64 _id_pedimento;

        public Int64 id_pedimento
        {
            get { return _id_pedimento; }
            set
            {
                if (_id_pedimento == value)
                    return;
                _id_pedimento = value;
            }
        }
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
        private string _cicode;

        public string cicode
        {
            get { return _cicode; }
            set
            {
                if (_cicode == value)
                    return;
                _cicode = value;
            }
        }
        private string _description;

        public string description
        {
            get { return _description; }
            set
            {
                if (_description == value)
                    return;
                _description = value;
            }
        }
        private string _adjust_account;

        public string adjust_account
        {
            get { return _adjust_account; }
            set
            {
                if (_adjust_account == value)
                    return;
                _adjust_account = value;
            }
        }
        /// <summary>
        /// An Int16 type code; this class holds no mapping from its values to meanings.
        /// </summary>
        private Int16 _typeAdjust;

        public Int16 typeAdjust
        {
            get { return _typeAdjust; }
            set
            {
                if (_typeAdjust == value)
                    return;
                _typeAdjust = value;
            }
        }
        private string _pedimento;

        public string pedimento
        {
            get { return _pedimento; }
            set
            {
                if (_pedimento == value)
                    return;
                _pedimento = value;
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
        /// quantity and price are independent decimals. No total is computed from them here, and a
        /// negative quantity is accepted as is.
        /// </summary>
        private decimal _quantity;

        public decimal quantity
        {
            get { return _quantity; }
            set
            {
                if (_quantity == value)
                    return;
                _quantity = value;
            }
        }
        private decimal _price;

        public decimal price
        {
            get { return _price; }
            set
            {
                if (_price == value)
                    return;
                _price = value;
            }
        }
        /// <summary>
        /// DateTime equality compares only ticks. Assigning the same instant with a different Kind
        /// hits the early return, so the stored Kind stays as it was.
        /// </summary>
        private DateTime _trans_date;

        public DateTime trans_date
        {
            get { return _trans_date; }
            set
            {
                if (_trans_date == value)
                    return;
                _trans_date = value;
            }
        }
        private string _reason;

        public string reason
        {
            get { return _reason; }
            set
            {
                if (_reason == value)
                    return;
                _reason = value;
            }
        }
        /// <summary>
        /// reason and comment are free strings with no length limit here. The guard compares them
        /// ordinally and case-sensitively, so "Ok" over "OK" is stored.
        /// </summary>
        private string _comment;

        public string comment
        {
            get { return _comment; }
            set
            {
                if (_comment == value)
                    return;
                _comment = value;
            }
        }
        /// <summary>
        /// This field drops the leading underscore used elsewhere: it is named created_by, and the
        /// public property Created_by differs from it only in case.
        /// </summary>
        private Int16 created_by;

        public Int16 Created_by 
        {
            get { return created_by; }
            set 
            {
                if (created_by == value)
                    return;
                created_by = value; 
            }
        }
        /// <summary>
        /// Stays at DateTime.MinValue until set, since no constructor fills it.
        /// </summary>
        private DateTime _create_date;

        public DateTime create_date
        {
            get { return _create_date; }
            set
            {
                if (_create_date == value)
                    return;
                _create_date = value;
            }
        }
    }
}
