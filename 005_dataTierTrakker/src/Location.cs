/*
 * Holds one location id and name and reads them from the database through the inherited myConn,
 * with the id as the only parameter sent. Each query method first takes a method value from
 * TareasComunes.getClassMetod(myClass) and rebuilds the parameter list, then defines the command
 * and fills a table. consultar keeps only the name from the first row, while listarDX returns the
 * whole table.
 */
using ABLM.Trakker.Config;
using lanriDor;
using System.Data;

namespace dataTierTrakker
{
    public class Location: getConnectionParameter
    {
        private short _id_loc;
        private string _location;

        public short id_loc
        {
            get => _id_loc;
            set
            {
                if (_id_loc == value)
                {
                    return;
                }
                _id_loc = value;
            }
        }

        public string location
        {
            get => _location;
            set
            {
                if (_location == value)
                {
                    return;
                }
                _location = value;
            }
        }

        /// <summary>
        /// Sets myClass here, which both query methods pass to definirComando.
        /// </summary>
        public Location(ConnectDB _myConn)
        {
            myClass = TareasComunes.getClassName(this);
            myConn = _myConn;
        }

        public void consultar()
        {
            myMetod = TareasComunes.getClassMetod(myClass);
            parametrosMySQL();
            myConn.definirComando(myClass, myMetod, myParameterSP);
            DataTable ld_tabla = myConn.llenarTabla();
            // With zero rows location keeps its previous value; extra rows are ignored.
            if (ld_tabla.Rows.Count > 0)
            {
                location = ld_tabla.Rows[0]["Location"].ToString();
            }
        }

        public DataTable listarDX()
        {
            myMetod = TareasComunes.getClassMetod(myClass);
            parametrosMySQL();
            myConn.definirComando(myClass, myMetod, myParameterSP);
            return myConn.llenarTabla();
        }

        private void parametrosMySQL()
        {
            myParameterSP.Clear();
            myParameterSP.Add("@p_id_Loc", id_loc);
        }

    }
}
