using System;

namespace lanriDor
{
    public class ExportShipset
    {
        /// <summary>
        /// Int64 allows negative values, so nothing here rules out a negative or zero ID. 0 is also
        /// the unset default.
        /// </summary>
        private Int64 _id_shipset;

        public Int64 id_shipset
        {
            get { return _id_shipset; }
            set
            {
                if (_id_shipset == value)
                    return;
                _id_shipset = value;
            }
        }
        private Int64 _id_shipsetdetail;

        public Int64 id_shipsetdetail
        {
            get { return _id_shipsetdetail; }
            set
            {
                if (_id_shipsetdetail == value)
                    return;
                _id_shipsetdetail = value;
            }
        }
        /// <summary>
        /// manifest and order_invoice are free strings. The guard treats empty and null as
        /// different values, so setting "" over null does store it.
        /// </summary>
        private string _manifest;

        public string manifest
        {
            get { return _manifest; }
            set
            {
                if (_manifest == value)
                    return;
                _manifest = value;
            }
        }
        private string _order_invoice;

        public string order_invoice
        {
            get { return _order_invoice; }
            set
            {
                if (_order_invoice == value)
                    return;
                _order_invoice = value;
            }
        }
        private string _shipto_name;

        public string shipto_name
        {
            get { return _shipto_name; }
            set
            {
                if (_shipto_name == value)
                    return;
                _shipto_name = value;
            }
        }
        private string _address_one;

        public string address_one
        {
            get { return _address_one; }
            set
            {
                if (_address_one == value)
                    return;
                _address_one = value;
            }
        }
        private string _address_two;

        public string address_two
        {
            get { return _address_two; }
            set
            {
                if (_address_two == value)
                    return;
                _address_two = value;
            }
        }
        /// <summary>
        /// Bindings by name must use addresss_three exactly as it is spelled here.
        /// </summary>
        private string _addresss_three;

        public string addresss_three
        {
            get { return _addresss_three; }
            set
            {
                if (_addresss_three == value)
                    return;
                _addresss_three = value;
            }
        }
        private string _city;

        public string city
        {
            get { return _city; }
            set
            {
                if (_city == value)
                    return;
                _city = value;
            }
        }
        private string _state;

        public string state
        {
            get { return _state; }
            set
            {
                if (_state == value)
                    return;
                _state = value;
            }
        }
        /// <summary>
        /// zip is a string, so leading zeros and non-digit postal codes are kept unchanged.
        /// </summary>
        private string _zip;

        public string zip
        {
            get { return _zip; }
            set
            {
                if (_zip == value)
                    return;
                _zip = value;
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
        private string _um;

        public string um
        {
            get { return _um; }
            set
            {
                if (_um == value)
                    return;
                _um = value;
            }
        }
        /// <summary>
        /// Decimal keeps fractional quantities exactly. An equal value with a different scale, such
        /// as 2.50m over 2.5m, is skipped by the guard, and the old scale stays.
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
        /// <summary>
        /// Defaults to false. Assigning false to a new instance takes the early return and changes
        /// nothing.
        /// </summary>
        private Boolean _exported;

        public Boolean exported
        {
            get { return _exported; }
            set
            {
                if (_exported == value)
                    return;
                _exported = value;
            }
        }
        /// <summary>
        /// A plain int set by the caller; it is not computed from any other field here.
        /// </summary>
        private int _lines;

        public int lines
        {
            get { return _lines; }
            set
            {
                if (_lines == value)
                    return;
                _lines = value;
            }
        }
    }
}
