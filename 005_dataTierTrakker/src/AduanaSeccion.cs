/*
 * Holds one section record (id_aduana, aduana_sec, description, active flag) and exchanges it with
 * the database through the supplied connection. Each method sets myMetod and rebuilds the four
 * parameters from the properties, then either executes a command or fills a DataTable. The
 * connection is never closed here, so the caller owns it.
 */
using ABLM.Trakker.Config;
using lanriDor;
using System;
using System.Data;

namespace dataTierTrakker
{
    public class AduanaSeccion : getConnectionParameter
    {
        #region Propiedades

        public Int16 id_aduana { get; set; }
        public string aduana_sec { get; set; }
        public string description { get; set; }
        public Boolean active { get; set; }

        #endregion

        /// <summary>
        /// active is not assigned, so it starts false and is sent as false until set.
        /// </summary>
        public AduanaSeccion(ConnectDB _MiConexion)
        {
            this.myClass = TareasComunes.getClassName(this);
            this.myConn = _MiConexion;
            id_aduana = 0;
            aduana_sec = String.Empty;
            description = String.Empty;
        }

        #region Metodos

        /// <summary>
        /// Fills the properties from the first row only. id_aduana converts straight from the cell
        /// object, while active goes through its string form, which Convert.ToBoolean accepts only
        /// as "True" or "False" in any letter case.
        /// </summary>
        public DataTable consultar()
        {
            this.myMetod = TareasComunes.getClassMetod(this.myClass);
            this.parametrosMySQL();
            this.myConn.definirComando(this.myClass, this.myMetod, this.myParameterSP);
            DataTable ayuda = this.myConn.llenarTabla();
            if (ayuda.Rows.Count > 0)
            {
                this.id_aduana = Convert.ToInt16(ayuda.Rows[0]["id_aduana"]);
                this.aduana_sec = ayuda.Rows[0]["aduana_sec"].ToString();
                this.description = ayuda.Rows[0]["description"].ToString();
                this.active = Convert.ToBoolean(ayuda.Rows[0]["active"].ToString());
            }

            return ayuda;
        }

        public DataTable listarDx()
        {
            this.myMetod = TareasComunes.getClassMetod(this.myClass);
            this.parametrosMySQL();
            this.myConn.definirComando(this.myClass, this.myMetod, this.myParameterSP);
            return this.myConn.llenarTabla(); ;
        }

        public void registrar()
        {
            this.myMetod = TareasComunes.getClassMetod(this.myClass);
            this.parametrosMySQL();
            this.myConn.definirComando(this.myClass, this.myMetod, this.myParameterSP);
            this.myConn.ejecutarComando();
        }

        /// <summary>
        /// Follows the same steps as registrar and sends all four properties, so active must hold
        /// the intended value before the call.
        /// </summary>
        public void Estatus()
        {
            this.myMetod = TareasComunes.getClassMetod(this.myClass);
            this.parametrosMySQL();
            this.myConn.definirComando(this.myClass, this.myMetod, this.myParameterSP);
            this.myConn.ejecutarComando();
        }

        #endregion

        #region SP_Parameters
        private void parametrosMySQL()
        {
            this.myParameterSP.Clear();
            this.myParameterSP.Add("@p_id_aduana", this.id_aduana);
            this.myParameterSP.Add("@p_aduana_sec", this.aduana_sec);
            this.myParameterSP.Add("@p_description", this.description);
            this.myParameterSP.Add("@p_active", this.active);
        }
        #endregion
    }
}
