/*
 * Records one tvc history entry for a cicode_id, with its factors, price_mxp, source and audit
 * fields. registrar copies every property into myParameterSP and executes a single command through
 * the caller's connection. Nothing is read back, and the connection is not closed here.
 */
using lanriDor;
using System;

namespace dataTierTrakker
{
    public class ChangeTVCFactor : getConnectionParameter
    {
        #region Properties
        private Int64 _id_tvc_historic;

        /// <summary>
        /// Like every property here, the setter skips the store when the value is unchanged. No
        /// other action follows, so it behaves as a plain field.
        /// </summary>
        public Int64 id_tvc_historic {
            get { return _id_tvc_historic; }
            set {
                if (this._id_tvc_historic == value) { return;  }
                this._id_tvc_historic = value;
            }
        }

        private Int64 _cicode_id;

        public Int64 cicode_id {
            get { return _cicode_id; }
            set {
                if (this._cicode_id == value) { return;  }
                this._cicode_id = value;
            }
        }

        /// <summary>
        /// Decimal keeps tvc, tvc_extended, tvc_markup and price_mxp exact through to their
        /// parameters.
        /// </summary>
        private Decimal _tvc;

        public Decimal tvc {
            get { return _tvc; }
            set {
                if (this._tvc == value) { return;  }
                this._tvc = value;
            }
        }

        private Decimal _tvc_extended;

        public Decimal tvc_extended {
            get { return _tvc_extended; }
            set {
                if (this._tvc_extended == value) { return;  }
                this._tvc_extended = value;
            }
        }

        private Decimal _tvc_markup;

        public Decimal tvc_markup {
            get { return _tvc_markup; }
            set {
                if (this._tvc_markup == value) { return;  }
                this._tvc_markup = value;
            }
        }

        private Decimal _price_mxp;

        public Decimal price_mxp {
            get { return _price_mxp; }
            set {
                if (this._price_mxp == value) { return;  }
                this._price_mxp = value;
            }
        }

        /// <summary>
        /// source starts null and is sent as null if not assigned.
        /// </summary>
        private String _source;

        public String source {
            get { return _source; }
            set {
                if (this._source == value) { return;  }
                this._source = value;
            }
        }

        private Int64 _created_by;

        public Int64 created_by {
            get { return _created_by; }
            set {
                if (this._created_by == value) { return;  }
                this._created_by = value;
            }
        }

        /// <summary>
        /// With no initialisation, created_date and authorized_date are DateTime.MinValue unless
        /// set.
        /// </summary>
        private DateTime _created_date;

        public DateTime created_date {
            get { return _created_date; }
            set {
                if (this._created_date == value) { return;  }
                this._created_date = value;
            }
        }

        private Int64 _authorized_by;

        public Int64 authorized_by {
            get { return _authorized_by; }
            set {
                if (this._authorized_by == value) { return;  }
                this._authorized_by = value;
            }
        }

        private DateTime _authorized_date;

        public DateTime authorized_date {
            get { return _authorized_date; }
            set {
                if (this._authorized_date == value) { return;  }
                this._authorized_date = value;
            }
        }
        #endregion
/// <summary>
/// Takes only the connection and the class name. No defaults are assigned, so the numeric fields
/// start at 0.
/// </summary>
public ChangeTVCFactor(ABLM.Trakker.Config.ConnectDB _myConn)
{
this.myConn = _myConn; 
this.myClass = TareasComunes.getClassName(this);
}
        #region Parameter
        /// <summary>
        /// Must run after the properties are filled. It clears first, so a second registrar on the
        /// same instance sends only the current values.
        /// </summary>
        private void parametrosMySQL() 
        {
            this.myParameterSP.Clear();
            this.myParameterSP.Add("@p_id_tvc_historic", this.id_tvc_historic);
            this.myParameterSP.Add("@p_cicode_id", this.cicode_id);
            this.myParameterSP.Add("@p_tvc", this.tvc);
            this.myParameterSP.Add("@p_tvc_extended", this.tvc_extended);
            this.myParameterSP.Add("@p_tvc_markup", this.tvc_markup);
            this.myParameterSP.Add("@p_price_mxp", this.price_mxp);
            this.myParameterSP.Add("@p_source", this.source);
            this.myParameterSP.Add("@p_created_by", this.created_by);
            this.myParameterSP.Add("@p_created_date", this.created_date);
            this.myParameterSP.Add("@p_authorized_by", this.authorized_by);
            this.myParameterSP.Add("@p_authorized_date", this.authorized_date);
        }
        #endregion
/// <summary>
/// The call order is fixed: method name, then parameters, then command definition, then execution.
/// definirComando needs both myMetod and the filled parameters.
/// </summary>
public void registrar()
{
this.myMetod = TareasComunes.getClassMetod(this.myClass);
this.parametrosMySQL();
this.myConn.definirComando(this.myClass, this.myMetod, this.myParameterSP);
this.myConn.ejecutarComando();
}
    }
}
