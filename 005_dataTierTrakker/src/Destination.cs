/*
 * Destination reads and saves a destination's address fields by id through the shared connection
 * state. consultar copies a result row into the properties, listarDX returns the rows, and
 * saveData executes a command. All three send the same two parameters.
 */
using ABLM.Trakker.Config;
using lanriDor;
using System;
using System.Data;

namespace dataTierTrakker
{
    public class Destination : getConnectionParameter
    {
        #region Propiedades

        private Int16 _id_destination;
        private string _address;

        public Int16 id_destination
        {
            get { return _id_destination; }
            set 
            {
                if(_id_destination == value)
                { return; }
                _id_destination = value; 
            }
        }
        
        public string address
        {
            get { return _address; }
            set 
            {
                if (_address == value)
                { return; }
                _address = value;
            }
        }

        public string add1 { get; set; }

        #endregion

        #region Constructor y metodos

        /// <summary>
        /// Neither address nor add1 is set here, so add1 is null until assigned and is sent as
        /// null.
        /// </summary>
        public Destination(ConnectDB _myConn)
        {
            myClass = TareasComunes.getClassName(this);
            myConn = _myConn;
        }

        public void consultar()
        {
            myMetod = TareasComunes.getClassMetod(myClass);
            parametrosMySQL();
            myConn.definirComando(myClass, myMetod, myParameterSP);
            DataTable dt = myConn.llenarTabla();

            // The null check lets a missing table leave address and add1 untouched, the same as an
            // empty one.
            if(dt != null && dt.Rows.Count > 0)
            {
                address = dt.Rows[0]["address"].ToString();
                add1 = dt.Rows[0]["add1"].ToString();
            }

        }

        public DataTable listarDX()
        {
            myMetod = TareasComunes.getClassMetod(myClass);
            parametrosMySQL();
            myConn.definirComando(myClass, myMetod, myParameterSP);
            return myConn.llenarTabla();
        }

        public void saveData()
        {
            myMetod = TareasComunes.getClassMetod(myClass);
            parametrosMySQL();
            myConn.definirComando(myClass, myMetod, myParameterSP);
            myConn.ejecutarComando();
        }

        #endregion

        /// <summary>
        /// Only id_destination and add1 are sent. address is read back by consultar but never goes
        /// into a command.
        /// </summary>
        void parametrosMySQL()
        {
            myParameterSP.Clear();
            myParameterSP.Add("@p_ID_Dest", id_destination);
            myParameterSP.Add("@p_add1", add1);
        }

    }
}
