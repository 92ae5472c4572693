/*
 * Holds a shipset header (manifest, invoice, warehouse, ship-to and date) and runs its lookups,
 * inserts, deletes, reports and export steps through a shared ConnectDB. Each public method takes
 * a method name from TareasComunes.getClassMetod(myClass), rebuilds the parameter dictionary from
 * the current properties with parametrosMySQL, and hands both to definirComando. It then either
 * executes the command or fills a DataTable. Existe, ExistOrder and consultar copy columns of the
 * first returned row back into the properties, so the object's state after a query depends on
 * whether a row came back. Constructors create a fresh parameter dictionary and call valorDefault,
 * which gives the date and text fields their starting values.
 */
using System;
using System.Collections.Generic;
using System.Data;
using lanriDor;
using ABLM.Trakker.Config;

namespace dataTierTrakker
{
    public class Shipset:getConnectionParameter
    {
        #region Atributos
        private long _id_shipset;
        private String _manifest;
        private String _order_invoice;
        private long _warehouse_id;
        private long _shipto_id;
        private String _invoice;
        private DateTime _shipset_date;
        /// <summary>
        /// Filled only by consultar. It is not among the parameters that parametrosMySQL sends.
        /// </summary>
        private String _status;
        public long shipto_address_id { get; set; }
        #endregion

        #region Accesadores
        /// <summary>
        /// Each setter in this region assigns only when the value differs and has no other effect.
        /// </summary>
        public long id_shipset
        {
            set
            {
                if (_id_shipset == value)
                    return;
                _id_shipset = value;
            }
            get
            {
                return _id_shipset;
            }
        }
        public String manifest
        {
            set
            {
                if (_manifest == value)
                    return;
                _manifest = value;

            }
            get
            {
                return _manifest;
            }
        }
        public String order_invoice
        {
            set
            {
                if (_order_invoice == value)
                    return;
                _order_invoice = value;
            }
            get
            {
                return _order_invoice;
            }
        }
        public long warehouse_id
        {
            set
            {
                if (_warehouse_id == value)
                    return;
                _warehouse_id = value;
            }
            get
            {
                return _warehouse_id;
            }
        }
        public long shipto_id
        {
            set
            {
                if (_shipto_id == value)
                    return;
                _shipto_id = value;
            }
            get
            {
                return _shipto_id;
            }
        }
        public String invoice
        {
            set
            {
                if (_invoice == value)
                    return;
                _invoice = value;
            }
            get
            {
                return _invoice;
            }
        }
        public DateTime shipset_date
        {
            set
            {
                if (_shipset_date == value)
                    return;
                _shipset_date = value;
            }
            get
            {
                return _shipset_date;
            }
        }
        public String status
        {
            set
            {
                if (_status == value)
                    return;
                _status = value;
            }
            get
            {
                return _status;
            }
        }

        #endregion

        #region Constructor de la clase
        /// <summary>
        /// The id is assigned before valorDefault, which does not touch id_shipset, so the id
        /// survives into the parameters.
        /// </summary>
        public Shipset(long ID, ConnectDB _myConn)
        {
            this.id_shipset = ID;
            // Each constructor replaces the parameter dictionary with a new empty
            // SortedDictionary, so parametrosMySQL always has one to clear.
            this.myParameterSP = new SortedDictionary<string, Object>();
            this.myClass = TareasComunes.getClassName(this);
            this.myConn = _myConn;
            valorDefault();
        }
        public Shipset(ConnectDB _myConn)
        {
            this.myParameterSP = new SortedDictionary<string, Object>();
            this.myClass = TareasComunes.getClassName(this);
            this.myConn = _myConn;
            valorDefault();
        }
        #endregion

        #region Constructor de la clase solo para buscar si existe el Manifest, sirve para el import de Export
        /// <summary>
        /// manifest is assigned before valorDefault, which replaces manifest and order_invoice only
        /// when they are null, so the given manifest is kept. id_shipset stays 0 until Existe finds
        /// a row.
        /// </summary>
        public Shipset(string _Manifest, ConnectDB _myConn)
        {
            this.manifest = _Manifest;
            this.myParameterSP = new SortedDictionary<string, Object>();
            this.myClass = TareasComunes.getClassName(this);
            this.myConn = _myConn;
            valorDefault();
        }
        #endregion

        #region Metodos Publicos
        /// <summary>
        /// Only updates the properties and returns nothing. Callers see the outcome through
        /// id_shipset, manifest and order_invoice. With no rows these keep their earlier values, so
        /// a new instance still has id_shipset 0.
        /// </summary>
        public void Existe()
        {
            this.myMetod = TareasComunes.getClassMetod(this.myClass);
            parametrosMySQL();
            myConn.definirComando(this.myClass, this.myMetod, this.myParameterSP);
            DataTable MyDataTable = myConn.llenarTabla();

            //Si trajo al menos un registro, significa que el shipset existe
            //en el sistema
            if (MyDataTable.Rows.Count > 0)
            {
                this.id_shipset = Convert.ToInt64(MyDataTable.Rows[0]["id_shipset"].ToString());
                this.manifest = MyDataTable.Rows[0]["manifest"].ToString();
                this.order_invoice = MyDataTable.Rows[0]["order_invoice"].ToString();
            }
        }

        public void eliminar()
        {
            this.myMetod = TareasComunes.getClassMetod(this.myClass);
            this.parametrosMySQL();
            this.myConn.definirComando(this.myClass, this.myMetod, this.myParameterSP);
            this.myConn.ejecutarComando();
        }
        /// <summary>
        /// Runs the same steps and copies the same three columns as Existe.
        /// </summary>
        public void ExistOrder()
        {
            this.myMetod = TareasComunes.getClassMetod(this.myClass);
            this.parametrosMySQL();
            myConn.definirComando(this.myClass, this.myMetod, this.myParameterSP);
            DataTable MyDataTable = myConn.llenarTabla();

            //Si trajo al menos un registro, significa que el shipset existe
            //en el sistema
            if (MyDataTable.Rows.Count > 0)
            {
                this.id_shipset = Convert.ToInt64(MyDataTable.Rows[0]["id_shipset"].ToString());
                this.manifest = MyDataTable.Rows[0]["manifest"].ToString();
                this.order_invoice = MyDataTable.Rows[0]["order_invoice"].ToString();
            }

        }

        /// <summary>
        /// After executing, reads id_shipset from lastInsertID so the instance refers to the new
        /// row.
        /// </summary>
        public void registrar()
        {
            this.myMetod = TareasComunes.getClassMetod(this.myClass);
            parametrosMySQL();
            myConn.definirComando(this.myClass, this.myMetod, this.myParameterSP);
            myConn.ejecutarComando();
            this.id_shipset = myConn.lastInsertID();
        }

        /// <summary>
        /// Returns the whole table but copies only the first row into this instance. With no rows
        /// the properties are left unchanged.
        /// </summary>
        public DataTable consultar()
        {
            this.myMetod = TareasComunes.getClassMetod(this.myClass);
            parametrosMySQL();
            myConn.definirComando(this.myClass, this.myMetod, this.myParameterSP);
            DataTable MyDataTable = myConn.llenarTabla();

            //Si trajo al menos un registro, significa que el shipset existe
            //en el sistema
            if (MyDataTable.Rows.Count > 0)
            {
                this.id_shipset = Convert.ToInt64(MyDataTable.Rows[0]["id_shipset"].ToString());
                this.manifest = MyDataTable.Rows[0]["manifest"].ToString();
                this.order_invoice = MyDataTable.Rows[0]["order_invoice"].ToString();
                this.warehouse_id = Convert.ToInt64(MyDataTable.Rows[0]["warehouse_id"].ToString());
                this.shipto_id = Convert.ToInt64(MyDataTable.Rows[0]["shipto_id"].ToString());
                this.invoice = MyDataTable.Rows[0]["invoice"].ToString();
                // The date goes through ToString and back through Convert.ToDateTime, both under
                // the current culture. A DBNull date gives an empty string and throws
                // FormatException, as does any DBNull numeric column above.
                this.shipset_date = Convert.ToDateTime(MyDataTable.Rows[0]["shipset_date"].ToString());
                this.status = MyDataTable.Rows[0]["status"].ToString();
                this.shipto_address_id = Convert.ToInt64(MyDataTable.Rows[0]["shipto_address_id"].ToString());
            }

            return MyDataTable;
        }

        /// <summary>
        /// Reporte, ReportBackFlush and obtenerDescargo have identical bodies. Each sends the
        /// current parameters and returns the filled table without changing any property.
        /// </summary>
        public DataTable Reporte()
        {
            this.myMetod = TareasComunes.getClassMetod(this.myClass);
            parametrosMySQL();
            myConn.definirComando(this.myClass, this.myMetod, this.myParameterSP);

            return myConn.llenarTabla();
        }

        public DataTable ReportBackFlush()
        {
            this.myMetod = TareasComunes.getClassMetod(this.myClass);
            parametrosMySQL();
            myConn.definirComando(this.myClass, this.myMetod, this.myParameterSP);

            return myConn.llenarTabla();
        }
        /// <summary>
        /// Copiar Shipset al locacion de Export.
        /// </summary>
        public void copiarShipset()
        {
            // Executes without reading a result, so copiarShipset and export both leave the
            // properties as they were.
            this.myMetod = TareasComunes.getClassMetod(this.myClass);
            parametrosMySQL();
            myConn.definirComando(this.myClass, this.myMetod, this.myParameterSP);
            myConn.ejecutarComando();
        }

        public void export()
        {
            this.myMetod = TareasComunes.getClassMetod(this.myClass);
            parametrosMySQL();
            myConn.definirComando(this.myClass, this.myMetod, this.myParameterSP);
            myConn.ejecutarComando();
        }

        public DataTable obtenerDescargo()
        {
            this.myMetod = TareasComunes.getClassMetod(this.myClass);
            parametrosMySQL();
            myConn.definirComando(this.myClass, this.myMetod, this.myParameterSP);

            return myConn.llenarTabla();
        }
        #endregion

        //--------------------------------------------------------------------------------
        // PARAMETROS MYSQL
        //--------------------------------------------------------------------------------
        private void parametrosMySQL()
        {
            // Cleared first because the dictionary is reused between calls, and
            // SortedDictionary.Add throws ArgumentException on a duplicate key. Being sorted, it
            // enumerates the keys in key order, not in the order they are added here.
            this.myParameterSP.Clear();
            myParameterSP.Add("@p_id_shipset", this.id_shipset);
            myParameterSP.Add("@p_shipto_address_id", this.shipto_address_id);
            myParameterSP.Add("@p_manifest", this.manifest);
            myParameterSP.Add("@p_order_invoice", this.order_invoice);
            myParameterSP.Add("@p_warehouse_id", this.warehouse_id);
            myParameterSP.Add("@p_shipto_id", this.shipto_id);
            myParameterSP.Add("@p_invoice", this.invoice);
            myParameterSP.Add("@p_shipset_date", this.shipset_date);
            // @p_last_field is always 0.
            myParameterSP.Add("@p_last_field", 0);
        }
        private void valorDefault()
        {
            this.myClass = TareasComunes.getClassName(this);
            // Day and month are both 1, so the text parses to January 1, 1901 under either
            // day-first or month-first cultures.
            this.shipset_date = Convert.ToDateTime("1-1-1901");
            // The null checks keep a manifest or order invoice that was assigned before this call,
            // as in the manifest constructor. invoice, by contrast, is always reset to empty.
            if (this.manifest == null)
                this.manifest = string.Empty;
            if (this.order_invoice == null)
                this.order_invoice = string.Empty;
            this.invoice = string.Empty;
        }
    }
}
