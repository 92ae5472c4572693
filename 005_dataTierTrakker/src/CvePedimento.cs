/*
 * CvePedimento carries an Int16 id, a code, a description and an active flag, and sends all four
 * through the inherited parameter dictionary and connection. It uses them for register, query,
 * list and status commands. Only consultar writes results back into the properties.
 */
using ABLM.Trakker.Config;
using lanriDor;
using System;
using System.Data;

namespace dataTierTrakker
{
    public class CvePedimento : getConnectionParameter
    {
        #region Propiedades

        public Int16 ID { get; set; }
        public String cve_ped { get; set; }
        public String description { get; set; }
        public Boolean active { get; set; }

        #endregion

        #region Constructor

        public CvePedimento(ConnectDB _myConn)
        {
            myClass = TareasComunes.getClassName(this);
            myConn = _myConn;
            cve_ped = string.Empty;
            description = string.Empty;
        }

        #endregion

        #region Metodos

        public void registrar()
        {
            myMetod = TareasComunes.getClassMetod(myClass);
            parametrosMySQL();
            myConn.definirComando(myClass, myMetod, myParameterSP);
            myConn.ejecutarComando();
        }

        /// <summary>
        /// Loads the first row into the properties and also returns the whole table. Each column is
        /// parsed from its text form, so ID must fit Int16 (-32768 to 32767). active must read True
        /// or False in any letter case, or Convert throws FormatException.
        /// </summary>
        public DataTable consultar()
        {
            myMetod = TareasComunes.getClassMetod(myClass);
            parametrosMySQL();
            myConn.definirComando(myClass, myMetod, myParameterSP);
            DataTable dt = myConn.llenarTabla();

            if (dt.Rows.Count > 0)
            {
                ID = Convert.ToInt16(dt.Rows[0]["ID"].ToString());
                cve_ped = dt.Rows[0]["cve_ped"].ToString();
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

        public void Estatus()
        {
            myMetod = TareasComunes.getClassMetod(myClass);
            parametrosMySQL();
            myConn.definirComando(myClass, myMetod, myParameterSP);
            myConn.ejecutarComando();
        }

        /// <summary>
        /// ID and active are sent even when never assigned, as 0 and false.
        /// </summary>
        void parametrosMySQL()
        {
            myParameterSP.Clear();
            myParameterSP.Add("@p_ID", ID);
            myParameterSP.Add("@p_cve_ped", cve_ped);
            myParameterSP.Add("@p_description", description);
            myParameterSP.Add("@p_active", active);
        }
        #endregion
    }
}
