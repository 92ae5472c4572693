/*
 * Maps one adjustment record (id, description, movement type) onto database commands through the
 * inherited myConn, rebuilding the parameter set from the properties before each call. Unlike the
 * catalog classes, it never closes the connection, so whoever supplied myConn owns its lifetime.
 */
using lanriDor;
using System;
using System.Data;

namespace dataTierTrakker
{
    public class AdjustInventory : getConnectionParameter
    {
        public Int32 id_adjust { get; set; }
        public string description { get; set; }
        public string type_movement { get; set; }

        /// <summary>
        /// The Int16 ID widens into the Int32 id_adjust. valorDefault touches only the strings, so
        /// setting the id first does not lose it.
        /// </summary>
        public AdjustInventory(Int16 ID, ABLM.Trakker.Config.ConnectDB myConnection)
        {
            this.id_adjust = ID;
            this.myClass = TareasComunes.getClassName(this);
            myConn = myConnection;
            this.valorDefault();
        }
        /// <summary>
        /// Assigns no connection here, so myConn must be set some other way before any database
        /// method runs.
        /// </summary>
        public AdjustInventory()
        {
            this.myClass = TareasComunes.getClassName(this);
            this.valorDefault();

        }

        public AdjustInventory(ABLM.Trakker.Config.ConnectDB myConnection)
        {
            this.myConn = myConnection;
            this.myClass = TareasComunes.getClassName(this);
            this.valorDefault();
        }

        #region Conexiones

        public void registrarAjuste()
        {
            this.myMetod = TareasComunes.getClassMetod(this.myClass);
            this.parametrosSQL();
            this.myConn.definirComando(this.myClass, this.myMetod, this.myParameterSP);
            this.myConn.ejecutarComando();
        }

        public void eliminarAjuste()
        {
            this.myMetod = TareasComunes.getClassMetod(this.myClass);
            this.parametrosSQL();
            this.myConn.definirComando(this.myClass, this.myMetod, this.myParameterSP);
            this.myConn.ejecutarComando();
        }

        /// <summary>
        /// Copies the first returned row into the properties and discards the table; with no rows
        /// nothing changes.
        /// </summary>
        public void consultarAjuste()
        {
            this.myMetod = TareasComunes.getClassMetod(this.myClass);
            this.parametrosSQL();
            this.myConn.definirComando(this.myClass, this.myMetod, this.myParameterSP);
            DataTable ayuda = this.myConn.llenarTabla();
            if (ayuda.Rows.Count > 0)
            {
                this.id_adjust = Convert.ToInt32(ayuda.Rows[0]["id_adjust"].ToString());
                this.description = ayuda.Rows[0]["description"].ToString();
                this.type_movement = ayuda.Rows[0]["type_movement"].ToString();
            }
        }

        public DataTable listarDX()
        {
            this.myMetod = TareasComunes.getClassMetod(this.myClass);
            this.parametrosSQL();
            this.myConn.definirComando(this.myClass, this.myMetod, this.myParameterSP);
            return this.myConn.llenarTabla();
        }

        #endregion
        #region SP_Parameters
        private void parametrosSQL()
        {
            this.myParameterSP.Clear();
            this.myParameterSP.Add("@p_id_adjust", this.id_adjust);
            this.myParameterSP.Add("@p_description", this.description);
            this.myParameterSP.Add("@p_type_movement", this.type_movement);
            this.myParameterSP.Add("@p_last_field", 0);
        }
        
        /// <summary>
        /// Uses empty strings rather than null, so description and type_movement go out as "" when
        /// never set.
        /// </summary>
        private void valorDefault()
        {
            this.description = "";
            this.type_movement = "";
        }



        #endregion
    }
}
