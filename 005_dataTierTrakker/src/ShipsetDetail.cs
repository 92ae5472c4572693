/*
 * Holds one line of a shipset (item id, quantity and export flag) and runs its insert, delete,
 * query, backflush and export commands through a shared ConnectDB. Each method takes a method name
 * from TareasComunes.getClassMetod(myClass), refills the parameter dictionary from the five
 * properties, and passes both to definirComando. It then either executes the command or returns
 * the filled DataTable. No method copies query results back into the properties, so the object's
 * state changes only when a caller sets it.
 */
using System.Data;
using lanriDor;
using ABLM.Trakker.Config;

namespace dataTierTrakker
{
    public class ShipsetDetail:getConnectionParameter
    {
        #region Atributos
        private long _id_shipsetdetail;
        private long _shipset_id;
        private long _cicode_id;
        private long _quantity;
        private bool _exported;
        #endregion

        #region Accesadores
        public long id_shipsetdetail
        {
            set
            {
                if (_id_shipsetdetail == value)
                    return;
                _id_shipsetdetail = value;
            }
            get
            {
                return _id_shipsetdetail;
            }
        }
        public long shipset_id
        {
            set
            {
                if (_shipset_id == value)
                    return;
                _shipset_id = value;
            }
            get
            {
                return _shipset_id;
            }
        }
        public long cicode_id
        {
            set
            {
                if (_cicode_id == value)
                    return;
                _cicode_id = value;
            }
            get
            {
                return _cicode_id;
            }
        }
        public long quantity
        {
            set
            {
                if (_quantity == value)
                    return;
                _quantity = value;
            }
            get
            {
                return _quantity;
            }
        }
        public bool exported
        {
            set
            {
                if (_exported == value)
                    return;
                _exported = value;
            }
            get
            {
                return _exported;
            }
        }
        #endregion

        #region Constructor de la clase
        /// <summary>
        /// Leaves both ids at 0. defaultValue sets myClass before the connection is stored.
        /// </summary>
        public ShipsetDetail(ConnectDB _myConn)
        {
            defaultValue();
            myConn = _myConn;
        }
        //--------------------------------------------------------------------------
        // EL Invoice_ID es el ID Unico del invoice que se esta despachando
        // el ID_Detail es el ID unicio del registro de la tabla detallada
        // Este constructor es para ver los detalles del SHIPSET
        // Ejemplo: ShipsetDetail(INVOICE_ID, _MyConn)
        //--------------------------------------------------------------------------

        public ShipsetDetail(long Invoice_ID, ConnectDB _myConn)
        {
            // The Invoice_ID argument is stored as shipset_id, which parametrosMySQL sends as
            // @p_shipset_id.
            this.shipset_id = Invoice_ID;
            defaultValue();
            myConn = _myConn;
        }
        //-----------------------------------------------------------------------
        public ShipsetDetail(long ID_Detail, long Invoice_ID, ConnectDB _myConn)
        {
            // Both ids are set, so @p_id_shipsetdetail and @p_shipset_id carry the given values.
            this.id_shipsetdetail = ID_Detail;
            this.shipset_id = Invoice_ID;
            defaultValue();
            myConn = _myConn;
        }
        #endregion

        #region Metodos Publicos
        /// <summary>
        /// No id is read back after the insert, so id_shipsetdetail keeps whatever value it held
        /// before.
        /// </summary>
        public void registrar()
        {
            this.myMetod = TareasComunes.getClassMetod(this.myClass);
            parametrosMySQL();
            myConn.definirComando(this.myClass, this.myMetod, this.myParameterSP);
            myConn.ejecutarComando();
        }

        public void eliminar()
        {
            this.myMetod = TareasComunes.getClassMetod(this.myClass);
            this.parametrosMySQL();
            this.myConn.definirComando(this.myClass, this.myMetod, this.myParameterSP);
            this.myConn.ejecutarComando();
        }

        /// <summary>
        /// Returns every row the command produces and leaves the properties unchanged.
        /// </summary>
        public DataTable consultar()
        {
            this.myMetod = TareasComunes.getClassMetod(this.myClass);
            this.parametrosMySQL();
            this.myConn.definirComando(this.myClass, this.myMetod, this.myParameterSP);
            return this.myConn.llenarTabla();
        }
        #endregion

        //--------------------------------------------------------------------------------
        // PARAMETROS MYSQL
        //--------------------------------------------------------------------------------
        private void parametrosMySQL()
        {
            // Cleared first because the dictionary is reused, and SortedDictionary.Add throws on a
            // duplicate key. All five properties are always sent, zeros and false included.
            this.myParameterSP.Clear();
            myParameterSP.Add("@p_id_shipsetdetail", this.id_shipsetdetail);
            myParameterSP.Add("@p_shipset_id", this.shipset_id);
            myParameterSP.Add("@p_cicode_id", this.cicode_id);
            myParameterSP.Add("@p_quantity", this.quantity);
            myParameterSP.Add("@p_exported", this.exported);
        }
        /// <summary>
        /// backflushShipset and exportShipset share the same body. Each sends the current
        /// parameters and returns the filled table.
        /// </summary>
        public DataTable backflushShipset()
        {
            this.myMetod = TareasComunes.getClassMetod(this.myClass);
            parametrosMySQL();
            this.myConn.definirComando(this.myClass, this.myMetod, this.myParameterSP);
            return this.myConn.llenarTabla();
        }

        public DataTable exportShipset()
        {
            this.myMetod = TareasComunes.getClassMetod(this.myClass);
            parametrosMySQL();
            this.myConn.definirComando(this.myClass, this.myMetod, this.myParameterSP);
            return this.myConn.llenarTabla();
        }
        private void defaultValue()
        {
            // Only sets myClass. Every constructor calls this before any command can be built.
            this.myClass = TareasComunes.getClassName(this);
        }
    }
}
