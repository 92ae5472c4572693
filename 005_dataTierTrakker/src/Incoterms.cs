/*
 * Incoterms stores a term record with an Int32 id, a term code, a description and an active flag.
 * It sends all four through the inherited connection state for register, status, query and list
 * commands. consultar alone copies a result row back into the properties, and it also returns the
 * whole table.
 */
using ABLM.Trakker.Config;
using lanriDor;
using System;
using System.Data;

namespace dataTierTrakker
{
    public class Incoterms : getConnectionParameter
    {
        #region Properties

        public Int32 id_term { get; set; }
        public String term { get; set; }
        public String description { get; set; }
        public Boolean active { get; set; }

        #endregion

        #region Constructor /Destructor

        public Incoterms(Int32 ID, ConnectDB _MiConexion)
        {
            id_term = ID;
            term = string.Empty;
            description = string.Empty;
            myClass = TareasComunes.getClassName(this);
            myConn = _MiConexion;
        }

        /// <summary>
        /// Leaves id_term at 0 and active false; the strings start empty rather than null.
        /// </summary>
        public Incoterms(ConnectDB _MiConexion)
        {
            myClass = TareasComunes.getClassName(this);
            myConn = _MiConexion;
            term = string.Empty;
            description = string.Empty;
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
        /// Shares registrar's body, so active and the other properties must hold the intended
        /// values before the call, since they are sent as they stand.
        /// </summary>
        public void Estatus()
        {
            myMetod = TareasComunes.getClassMetod(myClass);
            parametrosMySQL();
            myConn.definirComando(myClass, myMetod, myParameterSP);
            myConn.ejecutarComando();
        }

        public DataTable consultar()
        {
            myMetod = TareasComunes.getClassMetod(myClass);
            parametrosMySQL();
            myConn.definirComando(myClass, myMetod, myParameterSP);
            DataTable dt = myConn.llenarTabla();

            // Checking for null as well as row count lets an absent table leave the properties
            // unchanged. id_term text must fit Int32, and active must read True or False in any
            // letter case, or Convert throws FormatException.
            if (dt != null && dt.Rows.Count > 0)
            {
                id_term = Convert.ToInt32(dt.Rows[0]["id_term"].ToString());
                term = dt.Rows[0]["term"].ToString();
                description = dt.Rows[0]["description"].ToString();
                active = Convert.ToBoolean(dt.Rows[0]["active"].ToString());
            }

            return dt;
        }

        public DataTable listarDX()
        {
            myMetod = TareasComunes.getClassMetod(myClass);
            parametrosMySQL();
            myConn.definirComando(myClass, myMetod, myParameterSP);
            return myConn.llenarTabla();
        }

        /// <summary>
        /// Clearing first avoids ArgumentException from Add on keys left by the previous command on
        /// this object.
        /// </summary>
        void parametrosMySQL()
        {
            myParameterSP.Clear();
            myParameterSP.Add("@p_id_term", id_term);
            myParameterSP.Add("@p_term", term);
            myParameterSP.Add("@p_description", description);
            myParameterSP.Add("@p_active", active);
        }

        #endregion
    }
}
