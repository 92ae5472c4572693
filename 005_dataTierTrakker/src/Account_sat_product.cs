/*
 * Two catalog classes, Account_sat_product and Account_sat_product_uom, each hold an id, code and
 * name and move them to and from the database through the connection inherited from
 * getConnectionParameter. Every database method follows the same path. It derives myMetod from
 * myClass and rebuilds the parameter set from the current properties. It then hands class, method
 * and parameters to definirComando, and finally either executes the command or fills a DataTable.
 * A connection passed into the constructor is treated as shared and left open, while a connection
 * the object creates itself is closed after each call.
 */
using ABLM.Trakker.Config;
using lanriDor;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Security.Cryptography.X509Certificates;

namespace dataTierTrakker
{
    public class Account_sat_product : getConnectionParameter
    {
        /// <summary>
        /// False unless the ConnectDB-taking constructor ran. While false, every database method
        /// closes myConn after its call, so the object never keeps its own connection open between
        /// calls.
        /// </summary>
        private bool stay_connected;
        #region on Properties
        public long id { get; set; }

        public string code { get; set; }

        public string name { get; set; }

        #endregion

        #region Constructores

        /// <summary>
        /// Creates its own ConnectDB and leaves stay_connected false, so each database call ends by
        /// closing that connection.
        /// </summary>
        public Account_sat_product()
        {
            this.myClass = TareasComunes.getClassName(this);
            this.defaultValue();
            this.myConn = new ABLM.Trakker.Config.ConnectDB();
        }

        /// <summary>
        /// The caller owns myConnection. stay_connected is set so the methods here never close it,
        /// which lets several objects share one open connection.
        /// </summary>
        public Account_sat_product(ABLM.Trakker.Config.ConnectDB myConnection)
        {
            this.myClass = TareasComunes.getClassName(this);
            this.defaultValue();
            this.myConn = myConnection;
            this.stay_connected = true;
        }

        /// <summary>
        /// Used by getList for row objects. It sets the class name and defaults but assigns no
        /// connection of its own, so these instances serve only as value holders.
        /// </summary>
        public Account_sat_product(bool internalUse)
        {
            this.myClass = TareasComunes.getClassName(this);
            this.defaultValue();
        }

        #endregion

        #region Parametros
        /// <summary>
        /// Clears before adding so each call sends only the current id, code and name, not entries
        /// left from an earlier call on the same instance. It must run before definirComando, which
        /// receives myParameterSP.
        /// </summary>
        private void parametrosSQL()
        {
            this.myParameterSP.Clear();
            this.myParameterSP.Add("@p_id", this.id);
            this.myParameterSP.Add("@p_code", this.code);
            this.myParameterSP.Add("@p_name", this.name);
        }
        #endregion

        #region Metodos basicos

        #region Conexiones

        /// <summary>
        /// Registrar en la base de datos
        /// </summary>
        public void saveData()
        {
            // myClass and myMetod together are what definirComando uses to choose the command, so
            // both must be set before that call.
            this.myMetod = TareasComunes.getClassMetod(this.myClass);

            this.parametrosSQL();

            this.myConn.definirComando(this.myClass, this.myMetod, this.myParameterSP);

            this.myConn.ejecutarComando();
            // Closing only when the connection is not shared keeps a caller-supplied connection
            // usable for later calls.
            if (!this.stay_connected)
            {
                this.myConn.cerrarConexion();
            }
        }

        /// <summary>
        /// Returns the filled table as it is, without copying any row into the properties; the
        /// caller owns the table.
        /// </summary>
        public DataTable listarDX()
        {
            this.myMetod = TareasComunes.getClassMetod(this.myClass);

            this.parametrosSQL();

            this.myConn.definirComando(this.myClass, this.myMetod, this.myParameterSP);

            DataTable Ayuda = this.myConn.llenarTabla();
            if (!this.stay_connected)
            {
                this.myConn.cerrarConexion();
            }
            return Ayuda;
        }

        /// <summary>
        /// id is not reset here, so it stays 0 after construction and keeps whatever was set before
        /// any later call.
        /// </summary>
        public void defaultValue()
        {
            this.code = string.Empty;
            this.name = string.Empty;
        }

        /// <summary>
        /// Loads only the first row into id, code and name. With zero rows the properties keep
        /// their previous values and the empty table is still returned. An id cell holding DBNull
        /// becomes an empty string, which makes Convert.ToInt64 throw FormatException.
        /// </summary>
        public DataTable showResult()
        {

            this.myMetod = TareasComunes.getClassMetod(this.myClass);

            this.parametrosSQL();

            this.myConn.definirComando(this.myClass, this.myMetod, this.myParameterSP);

            DataTable Ayuda = this.myConn.llenarTabla();
            if (!this.stay_connected)
            {
                this.myConn.cerrarConexion();
            }
            if (Ayuda.Rows.Count > 0)
            {
                this.id = Convert.ToInt64(Ayuda.Rows[0]["id"].ToString());
                this.code = Ayuda.Rows[0]["code"].ToString();
                this.name = Ayuda.Rows[0]["name"].ToString();
            }

            return Ayuda;
        }

        /// <summary>
        /// Turns each returned row into a new instance built with the internalUse constructor, then
        /// disposes the table once the rows are copied. A null table or zero rows gives an empty
        /// list; for three rows the list holds three objects in row order.
        /// </summary>
        public BindingList<Account_sat_product> getList()
        {

            BindingList<Account_sat_product> List = new BindingList<Account_sat_product>();

            this.myMetod = TareasComunes.getClassMetod(this.myClass);

            this.parametrosSQL();

            this.myConn.definirComando(this.myClass, this.myMetod, this.myParameterSP);

            DataTable Ayuda = this.myConn.llenarTabla();
            if (!this.stay_connected)
            {
                this.myConn.cerrarConexion();
            }

            if (Ayuda != null && Ayuda.Rows.Count > 0)
            {

                for (int i = 0; i < Ayuda.Rows.Count; i++)
                {
                    Account_sat_product current = new Account_sat_product(true);

                    current.id = Convert.ToInt64(Ayuda.Rows[i]["id"].ToString());
                    current.code = Ayuda.Rows[i]["code"].ToString();
                    current.name = Ayuda.Rows[i]["name"].ToString();
                    List.Add(current);
                }
            }
            if (Ayuda != null)
            {
                Ayuda.Dispose();
            }

            return List;
        }
        #endregion

        #endregion

    }

    /// <summary>
    /// Same layout and call path as Account_sat_product; it differs only in its type, which is what
    /// getClassName(this) receives.
    /// </summary>
    public class Account_sat_product_uom : getConnectionParameter
    {
        private bool stay_connected;
        #region on Properties
        public long id { get; set; }

        public string code { get; set; }

        public string name { get; set; }

        #endregion

        #region Constructores

        public Account_sat_product_uom()
        {
            this.myClass = TareasComunes.getClassName(this);
            this.defaultValue();
            this.myConn = new ABLM.Trakker.Config.ConnectDB();
        }

        public Account_sat_product_uom(ABLM.Trakker.Config.ConnectDB myConnection)
        {
            this.myClass = TareasComunes.getClassName(this);
            this.defaultValue();
            this.myConn = myConnection;
            this.stay_connected = true;
        }

        /// <summary>
        /// Row-object constructor used by getList; it assigns no connection, so the instances it
        /// builds only carry values.
        /// </summary>
        public Account_sat_product_uom(bool internalUse)
        {
            this.myClass = TareasComunes.getClassName(this);
            this.defaultValue();
        }

        #endregion

        #region Parametros
        private void parametrosSQL()
        {
            this.myParameterSP.Clear();
            this.myParameterSP.Add("@p_id", this.id);
            this.myParameterSP.Add("@p_code", this.code);
            this.myParameterSP.Add("@p_name", this.name);
        }
        #endregion

        #region Metodos basicos

        #region Conexiones

        /// <summary>
        /// Registrar en la base de datos
        /// </summary>
        public void saveData()
        {
            this.myMetod = TareasComunes.getClassMetod(this.myClass);

            this.parametrosSQL();

            this.myConn.definirComando(this.myClass, this.myMetod, this.myParameterSP);

            this.myConn.ejecutarComando();
            if (!this.stay_connected)
            {
                this.myConn.cerrarConexion();
            }
        }

        public DataTable listarDX()
        {
            this.myMetod = TareasComunes.getClassMetod(this.myClass);

            this.parametrosSQL();

            this.myConn.definirComando(this.myClass, this.myMetod, this.myParameterSP);

            DataTable Ayuda = this.myConn.llenarTabla();
            if (!this.stay_connected)
            {
                this.myConn.cerrarConexion();
            }
            return Ayuda;
        }

        public void defaultValue()
        {
            this.code = string.Empty;
            this.name = string.Empty;
        }

        public DataTable showResult()
        {

            this.myMetod = TareasComunes.getClassMetod(this.myClass);

            this.parametrosSQL();

            this.myConn.definirComando(this.myClass, this.myMetod, this.myParameterSP);

            DataTable Ayuda = this.myConn.llenarTabla();
            if (!this.stay_connected)
            {
                this.myConn.cerrarConexion();
            }
            if (Ayuda.Rows.Count > 0)
            {
                this.id = Convert.ToInt64(Ayuda.Rows[0]["id"].ToString());
                this.code = Ayuda.Rows[0]["code"].ToString();
                this.name = Ayuda.Rows[0]["name"].ToString();
            }

            return Ayuda;
        }

        /// <summary>
        /// Builds one Account_sat_product_uom per row and returns them in row order. It returns an
        /// empty list for a null or empty table and disposes the table afterwards.
        /// </summary>
        public BindingList<Account_sat_product_uom> getList()
        {

            BindingList<Account_sat_product_uom> List = new BindingList<Account_sat_product_uom>();

            this.myMetod = TareasComunes.getClassMetod(this.myClass);

            this.parametrosSQL();

            this.myConn.definirComando(this.myClass, this.myMetod, this.myParameterSP);

            DataTable Ayuda = this.myConn.llenarTabla();
            if (!this.stay_connected)
            {
                this.myConn.cerrarConexion();
            }

            if (Ayuda != null && Ayuda.Rows.Count > 0)
            {

                for (int i = 0; i < Ayuda.Rows.Count; i++)
                {
                    Account_sat_product_uom current = new Account_sat_product_uom(true);

                    current.id = Convert.ToInt64(Ayuda.Rows[i]["id"].ToString());
                    current.code = Ayuda.Rows[i]["code"].ToString();
                    current.name = Ayuda.Rows[i]["name"].ToString();
                    List.Add(current);
                }
            }
            if (Ayuda != null)
            {
                Ayuda.Dispose();
            }

            return List;
        }
        #endregion

        #endregion

    }
}
