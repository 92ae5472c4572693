/*
 * Holds one record: an integer id, two decimal values (tvc_Factor and rateChange), an
 * applyChangesDate with an applyTo string, user and date text for creation, cancellation and
 * authorization, an observation and an integer status. It is a plain data carrier whose properties
 * wrap private fields one to one, and its full constructor fills all thirteen in order.
 */
using System;


namespace lanriDor
{

    public class tvcPrice
    {
        int _id_tvc;
        decimal _tvc_Factor;
        decimal _rateChange;
        DateTime _applyChangesDate;
        String _applyTo;
        String _createdby;
        /// <summary>
        /// Unlike applyChangesDate, the created, cancelled and authorized dates are stored as
        /// strings, so their format is whatever the caller supplies.
        /// </summary>
        String _createdDate;
        String _cancelledby;
        String _cancelledDate;
        String _authorizedby;
        String _authorizedDate;
        String _obs;
        int _estatus;


        public int id_tvc
        {
            get
            {
                return this._id_tvc;
            }

            set
            {
                // Each setter assigns only when the new value differs from the stored one; no
                // event or other side effect follows a change.
                if (this._id_tvc != value)
                {
                    this._id_tvc = value;

                }
            }
        }

        public decimal tvc_Factor
        {
            get
            {
                return this._tvc_Factor;
            }

            set
            {
                if (this._tvc_Factor != value)
                {
                    this._tvc_Factor = value;

                }
            }
        }

        public decimal rateChange
        {
            get
            {
                return this._rateChange;
            }

            set
            {
                if (this._rateChange != value)
                {
                    this._rateChange = value;

                }
            }
        }

        public DateTime applyChangesDate
        {
            get
            {
                return this._applyChangesDate;
            }

            set
            {
                if (this._applyChangesDate != value)
                {
                    this._applyChangesDate = value;

                }
            }
        }

        public string applyTo
        {
            get
            {
                return this._applyTo;
            }

            set
            {
                // For strings, != compares contents, so assigning an equal string keeps the
                // instance already stored.
                if (this._applyTo != value)
                {
                    this._applyTo = value;

                }
            }
        }

        public string createdby
        {
            get
            {
                return this._createdby;
            }

            set
            {
                if (this._createdby != value)
                {
                    this._createdby = value;

                }
            }
        }

        public string createdDate
        {
            get
            {
                return this._createdDate;
            }

            set
            {
                if (this._createdDate != value)
                {
                    this._createdDate = value;

                }
            }
        }

        public string cancelledby
        {
            get
            {
                return this._cancelledby;
            }

            set
            {
                if (this._cancelledby != value)
                {
                    this._cancelledby = value;

                }
            }
        }

        public string cancelledDate
        {
            get
            {
                return this._cancelledDate;
            }

            set
            {
                if (this._cancelledDate != value)
                {
                    this._cancelledDate = value;

                }
            }
        }

        public string authorizedby
        {
            get
            {
                return this._authorizedby;
            }

            set
            {
                if (this._authorizedby != value)
                {
                    this._authorizedby = value;

                }
            }
        }

        public string authorizedDate
        {
            get
            {
                return this._authorizedDate;
            }

            set
            {
                if (this._authorizedDate != value)
                {
                    this._authorizedDate = value;

                }
            }
        }

        public string obs
        {
            get
            {
                return this._obs;
            }

            set
            {
                if (this._obs != value)
                {
                    this._obs = value;

                }
            }
        }

        public int estatus
        {
            get
            {
                return this._estatus;
            }

            set
            {
                if (this._estatus != value)
                {
                    this._estatus = value;

                }
            }
        }

        /// <summary>
        /// Leaves every field at its default: ints and decimals 0, applyChangesDate
        /// DateTime.MinValue, and strings null.
        /// </summary>
        public tvcPrice()
        {
        }

        /// <summary>
        /// The parameters map in order to id_tvc, tvc_Factor, rateChange, applyChangesDate,
        /// applyTo, createdby, createdDate, cancelledby, cancelledDate, authorizedby,
        /// authorizedDate, obs and estatus.
        /// </summary>
        public tvcPrice(int tvc, decimal tvcFactor, decimal rate, DateTime applyChanges, String apply, String created, String createdD, String cancelled
            , String cancelledD, String authorized, String authorizedD, String obser, int est)
        {
            // Values go through the properties, so the change guard applies; on a new object it
            // skips only values that equal the defaults.
            this.id_tvc = tvc;
            this.tvc_Factor = tvcFactor;
            this.rateChange = rate;
            this.applyChangesDate = applyChanges;
            this.applyTo = apply;
            this.createdby = created;
            this.createdDate = createdD;
            this.cancelledby = cancelled;
            this.cancelledDate = cancelledD;
            this.authorizedby = authorized;
            this.authorizedDate = authorizedD;
            this.obs = obser;
            this.estatus = est;



        }
    }
}
