/*
 * Carries the fourteen fields of one inventory adjustment movement and sends them to the database
 * in a single registrar call over the connection given to the constructor. The properties are
 * plain stores. parametrosMySQL copies every one of them into myParameterSP, and then
 * definirComando and ejecutarComando run the command. Nothing is read back, and the connection is
 * left open for the caller.
 */
using lanriDor;
using System;

namespace dataTierTrakker
{
    public class AjusteInventario : getConnectionParameter
    {
         #region Propiedades
        private Int64 _id_stock_move;

        /// <summary>
        /// Each setter returns early when the new value equals the stored one. Since nothing else
        /// happens on assignment, the guard changes no observable behaviour and every property acts
        /// as a simple field.
        /// </summary>
        public Int64 id_stock_move {
            get { return _id_stock_move; }
            set {
                if (this._id_stock_move == value) { return; }
                this._id_stock_move = value;
            }
        }

        private Int64 _id_pedimentodetail;

        public Int64 id_pedimentodetail {
            get { return _id_pedimentodetail; }
            set {
                if (this._id_pedimentodetail == value) { return; }
                this._id_pedimentodetail = value;
            }
        }

        private Int64 _quantity;

        public Int64 quantity {
            get { return _quantity; }
            set {
                if (this._quantity == value) { return; }
                this._quantity = value;
            }
        }


        /// <summary>
        /// Not initialised by the constructor, so trans_date, created_date and authorized_date are
        /// DateTime.MinValue unless the caller sets them before registrar.
        /// </summary>
        private DateTime _trans_date;

        public DateTime trans_date {
            get { return _trans_date; }
            set {
                if (this._trans_date == value) { return; }
                this._trans_date = value;
            }
        }

        private Int16 _type_movement;

        public Int16 type_movement {
            get { return _type_movement; }
            set {
                if (this._type_movement == value) { return; }
                this._type_movement = value;
            }
        }

        /// <summary>
        /// comment, status and reason start as null and are added to the parameters as null if
        /// never assigned.
        /// </summary>
        private String _comment;

        public String comment {
            get { return _comment; }
            set {
                if (this._comment == value) { return; }
                this._comment = value;
            }
        }

        private int _id_adjust;

        public int id_adjust {
            get { return _id_adjust; }
            set {
                if (this._id_adjust == value) { return; }
                this._id_adjust = value;
            }
        }

        private Int64 _created_by;

        public Int64 created_by {
            get { return _created_by; }
            set {
                if (this._created_by == value) { return; }
                this._created_by = value;
            }
        }

        private DateTime _created_date;

        public DateTime created_date {
            get { return _created_date; }
            set {
                if (this._created_date == value) { return; }
                this._created_date = value;
            }
        }

        private Int64 _authorized_by;

        public Int64 authorized_by {
            get { return _authorized_by; }
            set {
                if (this._authorized_by == value) { return; }
                this._authorized_by = value;
            }
        }

        private DateTime _authorized_date;

        public DateTime authorized_date {
            get { return _authorized_date; }
            set {
                if (this._authorized_date == value) { return; }
                this._authorized_date = value;
            }
        }

        private String _status;

        public String status {
            get { return _status; }
            set {
                if (this._status == value) { return; }
                this._status = value;
            }
        }

        private String _reason;

        public String reason {
            get { return _reason; }
            set {
                if (this._reason == value) { return; }
                this._reason = value;
            }
        }
        
        private decimal _price;

        public decimal price {
            get { return _price; }
            set {
                if (this._price == value) { return; }
                this._price = value;
            }
        }

        #endregion

        /// <summary>
        /// Sets no default values, only the class name and the caller-owned connection.
        /// </summary>
        public AjusteInventario(ABLM.Trakker.Config.ConnectDB _MiConexion)
        {
            this.myClass = TareasComunes.getClassName(this);
            this.myConn = _MiConexion;

        }


        #region Metodos
        /// <summary>
        /// The properties must be filled first, since parametrosMySQL reads them at call time.
        /// </summary>
        public void registrar()
        {
            this.myMetod = TareasComunes.getClassMetod(this.myClass);
            this.parametrosMySQL();
            this.myConn.definirComando(this.myClass, this.myMetod, this.myParameterSP);
            this.myConn.ejecutarComando();
        }

        #endregion
        #region SP_Parameters
        /// <summary>
        /// Every property is sent on each call. Numeric fields left unset go out as 0, for example
        /// quantity 0 and price 0.
        /// </summary>
        private void parametrosMySQL()
        {
            this.myParameterSP.Clear();
            this.myParameterSP.Add("@p_id_stock_move", this.id_stock_move);
            this.myParameterSP.Add("@p_id_pedimentodetail", this.id_pedimentodetail);
            this.myParameterSP.Add("@p_quantity", this.quantity);
            this.myParameterSP.Add("@p_trans_date", this.trans_date);
            this.myParameterSP.Add("@p_type_movement", this.type_movement);
            this.myParameterSP.Add("@p_comment", this.comment);
            this.myParameterSP.Add("@p_id_adjust", this.id_adjust);
            this.myParameterSP.Add("@p_created_by", this.created_by);
            this.myParameterSP.Add("@p_created_date", this.created_date);
            this.myParameterSP.Add("@p_authorized_by", this.authorized_by);
            this.myParameterSP.Add("@p_authorized_date", this.authorized_date);
            this.myParameterSP.Add("@p_status", this.status);
            this.myParameterSP.Add("@p_reason", this.reason);
            this.myParameterSP.Add("@p_price", this.price);
        }

        #endregion
    }
}
