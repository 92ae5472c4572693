using ABLM.Trakker.Config;
using lanriDor;
using System.Data;

namespace dataTierTrakker
{
    /// <summary>
    /// Data-access wrapper for the commodity catalogue, listed for the lookup editors.
    /// </summary>
    public class Commodity : getConnectionParameter
    {
        public Commodity(ConnectDB _myConn)
        {
            myClass = TareasComunes.getClassName(this);
            myConn = _myConn;
        }

        /// <summary>
        /// Every commodity row; the name is in the commodity column.
        /// </summary>
        public DataTable listarDX()
        {
            myMetod = TareasComunes.getClassMetod(myClass);
            myParameterSP.Clear();
            myConn.definirComando(myClass, myMetod, myParameterSP);
            return myConn.llenarTabla();
        }
    }
}
