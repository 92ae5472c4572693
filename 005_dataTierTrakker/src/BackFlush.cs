/*
 * Sends backflush requests for the shipsetdetail_id, cicode_id and quantity held in its
 * properties, through a caller-supplied connection. All three methods run the same sequence: build
 * the parameters from the properties, then execute a command. descargar also reads lastInsertID
 * into error_backflush. Because that field goes back out as @p_last_field, a later update_balance
 * or cerrarPedimentos on the same instance carries the value that descargar obtained.
 */
using lanriDor;
using System;

namespace dataTierTrakker
{
    public class BackFlush : getConnectionParameter
    {
        #region Propiedades
        private Int64 _shipsetdetail_id;

        public Int64 shipsetdetail_id {
            get { return _shipsetdetail_id; }
            set {
                if (this._shipsetdetail_id == value) { return; }
                this._shipsetdetail_id = value;
            }
        }

        private Int64 _cicode_id;

        public Int64 cicode_id {
            get { return _cicode_id; }
            set {
                if (this._cicode_id == value) { return; }
                this._cicode_id = value;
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
        /// Declared as Int16, so created_by cannot hold values above 32767.
        /// </summary>
        private Int16 _created_by;

        public Int16 created_by {
            get { return _created_by; }
            set {
                if (this._created_by == value) { return; }
                this._created_by = value;
            }
        }

        /// <summary>
        /// Starts at 0 and is overwritten only by descargar.
        /// </summary>
        private Int32 _error_backflush;

        public Int32 error_backflush {
            get { return _error_backflush; }
            set {
                if (this._error_backflush == value) { return; }
                this._error_backflush = value;
            }
        }
        #endregion

        public BackFlush(ABLM.Trakker.Config.ConnectDB _myConn)
        {
            this.myConn = _myConn;
            this.myClass = TareasComunes.getClassName(this);
        }
        #region Metodos

        public void descargar()
        {
            this.myMetod = TareasComunes.getClassMetod(this.myClass);
            this.parametrosMySQL();
            this.myConn.definirComando(this.myClass, this.myMetod, this.myParameterSP);
            this.myConn.ejecutarComando();
            // Read right after ejecutarComando, so no other command from this object runs on
            // myConn in between.
            this.error_backflush = this.myConn.lastInsertID();
        }

        public void update_balance()
        {
            this.myMetod = TareasComunes.getClassMetod(this.myClass);
            this.parametrosMySQL();
            this.myConn.definirComando(this.myClass, this.myMetod, this.myParameterSP);
            this.myConn.ejecutarComando();
        }

        public void cerrarPedimentos()
        {
            this.myMetod = TareasComunes.getClassMetod(this.myClass);
            this.parametrosMySQL();
            this.myConn.definirComando(this.myClass, this.myMetod, this.myParameterSP);
            this.myConn.ejecutarComando();
        }
        #endregion
        #region SP_Parameters
        private void parametrosMySQL()
        {
            this.myParameterSP.Clear();
            this.myParameterSP.Add("@p_shipsetdetail_id", this.shipsetdetail_id);
            this.myParameterSP.Add("@p_cicode_id", this.cicode_id);
            this.myParameterSP.Add("@p_quantity", this.quantity);
            this.myParameterSP.Add("@p_created_by", this.created_by);
            this.myParameterSP.Add("@p_last_field", this.error_backflush);
        }

        #endregion
    }
}
