/*
 * Reads roles through the inherited connection. Consultar copies the first row's id and
 * description into the object, and ConsultaExcluida returns its table untouched. Both send
 * @p_ID_ROL and @p_DESCRIPCION from the current properties.
 */
using System;
using System.Data;
using System.Data.Common;
using System.Data.SqlClient;
using lanriDor;
using ABLM.Trakker.Config;

namespace dataTierTrakker
{
    public class Rol : getConnectionParameter
    {
        private Int16 _id_rol;
        private string _Descripcion;

        public Int16 id_rol
        {
            get { return _id_rol; }
            set
            {
                if (_id_rol == value)
                    return;
                _id_rol = value;
            }
        }

        public string Descripcion
        {
            get { return _Descripcion; }
            set
            {
                if (_Descripcion == value)
                    return;

                _Descripcion = value;
            }
        }

        /// <summary>
        /// Starts with id_rol set and Descripcion null, and parametrosSQL sends them as they are.
        /// </summary>
        public Rol(Int16 ID, ConnectDB _MiConexion)
        {
            id_rol = ID;
            myClass = TareasComunes.getClassName(this);
            myConn = _MiConexion;
        }
        public Rol(ConnectDB _MiConexion)
        {
            myClass = TareasComunes.getClassName(this);
            myConn = _MiConexion;
        }

        /// <summary>
        /// With no rows, id_rol and Descripcion keep their values. Convert.ToInt16 throws if the
        /// stored id does not fit in 16 bits.
        /// </summary>
        public DataTable Consultar()
        {
            myMetod = TareasComunes.getClassMetod(myClass);
            parametrosSQL();
            myConn.definirComando(myClass, myMetod, myParameterSP);
            DataTable dt = myConn.llenarTabla();
            if (dt.Rows.Count > 0)
            {
                id_rol = Convert.ToInt16(dt.Rows[0]["id_rol"]);
                Descripcion = dt.Rows[0]["descripcion"].ToString();
            }
            return dt;
        }

        public DataTable ConsultaExcluida()
        {
            myMetod = TareasComunes.getClassMetod(myClass);
            parametrosSQL();
            myConn.definirComando(myClass, myMetod, myParameterSP);
            return myConn.llenarTabla();
        }


        /// <summary>
        /// Clears first so that a second call does not add the same key again.
        /// </summary>
        private void parametrosSQL()
        {
            myParameterSP.Clear();
            myParameterSP.Add("@p_ID_ROL", id_rol);
            myParameterSP.Add("@p_DESCRIPCION", Descripcion);
        }
    }
}
