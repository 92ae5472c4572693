/*
 * Holds three identifiers (cicode, pedimento, invoice) and runs lookups for them through a shared
 * ConnectDB. Each public method takes a method name from TareasComunes.getClassMetod(myClass),
 * refills the parameter dictionary from the identifiers with parametrosMySQL, hands class name,
 * method name and parameters to definirComando, and then reads the result with llenarTabla.
 * cicode, invoice and pedimento return that table unchanged. detallePedimento keeps only the first
 * row's detail id, in id_pedimento_detail. A constructor must set myClass before any of these
 * calls.
 */
using System;
using System.Data;
using lanriDor;
using ABLM.Trakker.Config;

namespace dataTierTrakker
{
    public class AjustarInventario : getConnectionParameter
    {
        #region Atributos
        private long _id_cicode;
        private long _id_pedimento;
        private long _id_invoice;
        /// <summary>
        /// Not sent by parametrosMySQL. Only the constructors and detallePedimento write it.
        /// </summary>
        private long _id_pedimento_detail;
        #endregion

        #region Accesadores
        /// <summary>
        /// Every setter in this region assigns only when the new value differs and has no other
        /// side effect, so it acts like a plain assignment.
        /// </summary>
        public long id_cicode
        {
            set
            {
                if (_id_cicode == value)
                    return;
                _id_cicode = value;
            }
            get
            {
                return _id_cicode;
            }
        }
        public long id_pedimento
        {
            set
            {
                if (_id_pedimento == value)
                    return;
                _id_pedimento = value;
            }
            get
            {
                return _id_pedimento;
            }
        }
        public long id_invoice
        {
            set
            {
                if (_id_invoice == value)
                    return;
                _id_invoice = value;
            }
            get
            {
                return _id_invoice;
            }
        }
        public long id_pedimento_detail
        {
            set
            {
                if (_id_pedimento_detail == value)
                    return;
                _id_pedimento_detail = value;
            }
            get
            {
                return _id_pedimento_detail;
            }
        }
        #endregion 


        //-------------------------------------------------------------
        // Constructor de la clase, el cual ocupa todos los 
        // parametros posibles
        //-------------------------------------------------------------
        public AjustarInventario(long ID_cicode, long ID_pedimento, long ID_invoice, ConnectDB _MiConexion)
        {
            this.id_cicode = ID_cicode;
            this.id_pedimento = ID_pedimento;
            this.id_invoice = ID_invoice;
            this.id_pedimento_detail = 0;
            // myClass must be set here, because getClassMetod and definirComando both need the
            // class name. The other constructor sets it too.
            this.myClass = TareasComunes.getClassName(this);
            this.myConn = _MiConexion;
        }
        /// <summary>
        /// Starts with all identifiers at 0. Callers set the properties before running a query,
        /// because parametrosMySQL reads them at call time.
        /// </summary>
        public AjustarInventario(ConnectDB _MiConexion)
        {
            this.myConn = _MiConexion;
            this.id_cicode = 0;
            this.id_pedimento = 0;
            this.id_invoice = 0;
            this.id_pedimento_detail = 0;
            this.myClass = TareasComunes.getClassName(this);
        }

        public DataTable cicode()
        {
            this.myMetod = TareasComunes.getClassMetod(this.myClass);
            parametrosMySQL();
            myConn.definirComando(this.myClass, this.myMetod, this.myParameterSP);

            return myConn.llenarTabla();
        }

        public DataTable invoice()
        {
            this.myMetod = TareasComunes.getClassMetod(this.myClass);
            this.parametrosMySQL();
            this.myConn.definirComando(this.myClass, this.myMetod, this.myParameterSP);
            return this.myConn.llenarTabla();
        }
        public DataTable pedimento()
        {
            this.myMetod = TareasComunes.getClassMetod(this.myClass);
            parametrosMySQL();
            myConn.definirComando(this.myClass, this.myMetod, this.myParameterSP);
            return myConn.llenarTabla();
        }

        /// <summary>
        /// Returns nothing and leaves its outcome in id_pedimento_detail. With no rows the field
        /// keeps its previous value, which is 0 after either constructor.
        /// </summary>
        public void detallePedimento()
        {
            myMetod = TareasComunes.getClassMetod(this.myClass);
            parametrosMySQL();
            myConn.definirComando(this.myClass, this.myMetod, this.myParameterSP);
            DataTable dtb = myConn.llenarTabla();

            if (dtb.Rows.Count > 0)
            {
                // Reads only the first row and writes the backing field directly. The value goes
                // through ToString, so a DBNull column becomes an empty string and Convert.ToInt64
                // throws FormatException.
                this._id_pedimento_detail = Convert.ToInt64(dtb.Rows[0]["id_pedimentodetail"].ToString());
            }
            dtb = null;
        }

        private void parametrosMySQL()
        {
            // Clear is required because the dictionary is reused across calls, and
            // SortedDictionary.Add throws ArgumentException on a key that is already present.
            this.myParameterSP.Clear();
            myParameterSP.Add("@p_id_cicode", this.id_cicode);
            myParameterSP.Add("@p_id_pedimento", this.id_pedimento);
            myParameterSP.Add("@p_id_invoice", this.id_invoice);
        }
    }
}
