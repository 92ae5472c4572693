/*
 * Holds one record of decimal pricing values (factor, rate change, added value and markup), an
 * apply date, and pairs of who and when for creation, cancellation and authorization, plus an
 * observation text and a status number. Callers fill it either property by property after the
 * empty constructor or all at once through the full constructor. Nothing is computed or checked,
 * and no value is shared outside each instance.
 */
using System;

namespace lanriDor
{
    public class tvcPrice
    {
        private int _id_tvc;
        /// <summary>
        /// Each setter in this class returns early when the new value equals the stored one, and
        /// otherwise just writes the field, so assigning an equal value changes nothing; strings
        /// compare by content.
        /// </summary>
        public int id_tvc { get { return _id_tvc; } set { if (_id_tvc == value) return; _id_tvc = value; } }
        private decimal _tvc_Factor;
        public decimal tvc_Factor { get { return _tvc_Factor; } set { if (_tvc_Factor == value) return; _tvc_Factor = value; } }
        private decimal _rateChange;
        public decimal rateChange { get { return _rateChange; } set { if (_rateChange == value) return; _rateChange = value; } }
        private decimal _addvalue;
        public decimal addvalue { get { return _addvalue; } set { if (_addvalue == value) return; _addvalue = value; } }
        private decimal _markup;
        public decimal markup { get { return _markup; } set { if (_markup == value) return; _markup = value; } }
        private DateTime _applyChangesDate;
        /// <summary>
        /// This is the only date held as a DateTime; the created, cancelled and authorized dates
        /// below are plain strings with no format check or parsing.
        /// </summary>
        public DateTime applyChangesDate { get { return _applyChangesDate; } set { if (_applyChangesDate == value) return; _applyChangesDate = value; } }
        private string _applyTo;
        public string applyTo { get { return _applyTo; } set { if (_applyTo == value) return; _applyTo = value; } }
        private string _createdby;
        public string createdby { get { return _createdby; } set { if (_createdby == value) return; _createdby = value; } }
        private string _createdDate;
        public string createdDate { get { return _createdDate; } set { if (_createdDate == value) return; _createdDate = value; } }
        private string _cancelledby;
        public string cancelledby { get { return _cancelledby; } set { if (_cancelledby == value) return; _cancelledby = value; } }
        private string _cancelledDate;
        public string  cancelledDate { get { return _cancelledDate; } set { if (_cancelledDate == value) return; _cancelledDate = value; } }        
        private string _authorizedby;
        public string authorizedby { get { return _authorizedby; } set { if (_authorizedby == value) return; _authorizedby = value; } }
        private string _authorizedDate;
        public string authorizedDate { get { return _authorizedDate; } set { if (_authorizedDate == value) return; _authorizedDate = value; } }
        private string _obs;
        public string obs { get { return _obs; } set { if (_obs == value) return; _obs = value; } }
        private int _estatus;
        public int estatus { get { return _estatus; } set { if (_estatus == value) return; _estatus = value; } }

        /// <summary>
        /// Leaves ints and decimals at 0, the DateTime at DateTime.MinValue and strings at null.
        /// </summary>
        public tvcPrice()
        {
        }
        /// <summary>
        /// Copies the arguments in declaration order through the property setters, so each argument
        /// lands in the property listed at the same position above.
        /// </summary>
        public tvcPrice(int tvc, decimal tvcFactor, decimal rate, decimal add_value, decimal markup_, DateTime applyChanges, string apply, string created, string createdD, string cancelled, string cancelledD, string authorized, string authorizedD, string obser, int est)
        {
            id_tvc = tvc;
            tvc_Factor = tvcFactor;
            rateChange = rate;
            addvalue = add_value;
            markup = markup_;
            applyChangesDate = applyChanges;
            applyTo = apply;
            createdby = created;
            createdDate = createdD;
            cancelledby = cancelled;
            cancelledDate = cancelledD;
            authorizedby = authorized;
            authorizedDate = authorizedD;
            obs = obser;
            estatus = est;
        }
    }
}
