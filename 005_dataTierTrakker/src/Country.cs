/*
 * Country maps a record with a code and a name onto database commands through the state it
 * inherits from getConnectionParameter. Each public operation runs the same sequence. It takes
 * myMetod from TareasComunes.getClassMetod(myClass) and rebuilds myParameterSP from the current
 * properties. It then hands class, method and parameters to myConn.definirComando, and finally
 * either executes the command or fills a DataTable. A constructor must set myClass and myConn
 * before any operation runs.
 */
using ABLM.Trakker.Config;
using lanriDor;
using System.Data;

namespace dataTierTrakker
 {
    public class Country : getConnectionParameter
    {
        #region Properties

        private string _country;
        /// <summary>
        /// The early return only skips assigning an equal value, so the stored code ends up the
        /// same either way.
        /// </summary>
        public string country
        {
            get {return _country;}
            set
            {
                if (_country == value) { return; }
                _country = value;
            }
        }

        private string _country_name;
        public string country_name
        {
            get { return _country_name; }
            set
            {
                if (_country_name == value) { return; }
                _country_name = value;
            }
        }

        #endregion

        #region Constructor and Destructor

        public Country(string ID, ConnectDB _MiConexion)
        {
            country = ID;
            country_name = string.Empty;
            myClass = TareasComunes.getClassName(this);
            myConn = _MiConexion;
        }

        public Country(ConnectDB _MiConexion)
        {
            myConn = _MiConexion;
            country = string.Empty;
            country_name = string.Empty;
            myClass = TareasComunes.getClassName(this);
        }

        #endregion

        #region Methods

        public void registrar()
        {
            myMetod = TareasComunes.getClassMetod(myClass);
            parametrosMySQL();
            myConn.definirComando(myClass, myMetod, myParameterSP);
            myConn.ejecutarComando();
        }

        /// <summary>
        /// Copies the first returned row into country and country_name. With zero rows both keep
        /// their earlier values.
        /// </summary>
        public void consultar()
        {
            myMetod = TareasComunes.getClassMetod(myClass);
            parametrosMySQL();
            myConn.definirComando(myClass, myMetod, myParameterSP);
            DataTable dt = myConn.llenarTabla();
            if (dt.Rows.Count > 0)
            {
                country = dt.Rows[0]["country"].ToString();
                country_name = dt.Rows[0]["country_name"].ToString();
            }
        }

        public void eliminar()
        {
            myMetod = TareasComunes.getClassMetod(myClass);
            parametrosMySQL();
            myConn.definirComando(myClass, myMetod, myParameterSP);
            myConn.ejecutarComando();
        }

        public DataTable listarDX()
        {
            myMetod = TareasComunes.getClassMetod(myClass);
            parametrosMySQL();
            myConn.definirComando(myClass, myMetod, myParameterSP);
            return myConn.llenarTabla();
        }

        /// <summary>
        /// Clears first because SortedDictionary.Add throws ArgumentException on a repeated key, so
        /// a second operation on one object would fail otherwise. Both values go out on every call,
        /// eliminar included.
        /// </summary>
        void parametrosMySQL()
        {
            myParameterSP.Clear();
            myParameterSP.Add("@p_country", country);
            myParameterSP.Add("@p_country_name", country_name);
        }

        #endregion
    }
}
