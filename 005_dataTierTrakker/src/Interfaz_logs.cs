/*
 * Interfaz_logs holds one log entry with an origin, source, file name, process date, a process_by
 * id and an error text. registrar writes the entry, and consultar reads one back into the
 * properties. Both follow the shared sequence: rebuild myParameterSP from the properties, define
 * the command on myConn, then run it.
 */
using lanriDor;
using ABLM.Trakker.Config;
using System;
using System.Data;
using System.Data.SqlClient;
using System.Collections.Generic;

namespace dataTierTrakker
{
    #region Properties

    public class Interfaz_logs : getConnectionParameter
    {
        public Int64 id { get; set; }
        public String origin { get; set; }
        public String source { get; set; }
        public String filename { get; set; }
        public DateTime process_date { get; set; }
        public Int64 process_by { get; set; }
        public String error_log { get; set; }

        #endregion

        #region Constructors and Destructor

        /// <summary>
        /// myConn is left null here, so it must be assigned through the inherited property before
        /// registrar or consultar, both of which dereference it.
        /// </summary>
        public Interfaz_logs()
        {
            defaultValue();
        }

        public Interfaz_logs(ConnectDB _MiConexion)
        {
            // Replaces the dictionary the base constructor already created with a fresh empty one.
            myParameterSP = new SortedDictionary<string, object>();
            myClass = TareasComunes.getClassName(this);
            
            myConn = _MiConexion;
            defaultValue();
        }

        public void registrar()
        {
            myMetod = TareasComunes.getClassMetod(myClass);
            parametrosSQL();
            myConn.definirComando(myClass, myMetod, myParameterSP);
            myConn.ejecutarComando();
        }

        #endregion

        #region Methodos

        private void parametrosSQL()
        {
            myParameterSP.Clear();
            myParameterSP.Add("@p_id", id);
            myParameterSP.Add("@p_origin", origin);
            myParameterSP.Add("@p_source", source);
            myParameterSP.Add("@p_filename", filename);
            myParameterSP.Add("@p_process_date", process_date);
            myParameterSP.Add("@p_process_by", process_by);
            myParameterSP.Add("@p_error_log", error_log);
        }

        /// <summary>
        /// Being public, this can run again on a live object, but it resets only source, filename,
        /// process_date and error_log. id, origin and process_by keep their values. "1753-01-01" is
        /// year-first, so it parses as January 1, 1753.
        /// </summary>
        public void defaultValue() 
        {
            source = string.Empty;
            filename = string.Empty;
            process_date = Convert.ToDateTime("1753-01-01");
            error_log = string.Empty;
            myClass = TareasComunes.getClassName(this);
        }

        public DataTable consultar()
        {
            myMetod = TareasComunes.getClassMetod(myClass);
            parametrosSQL();
            myConn.definirComando(myClass, myMetod, myParameterSP);
            DataTable dt = myConn.llenarTabla();
            // Zero rows leave every property unchanged. process_date goes through its text form,
            // so an empty value from DBNull makes Convert.ToDateTime throw FormatException.
            if (dt.Rows.Count > 0)
            {
                id = Convert.ToInt64(dt.Rows[0]["id"].ToString());
                origin = dt.Rows[0]["origin"].ToString();
                source = dt.Rows[0]["source"].ToString();
                filename = dt.Rows[0]["filename"].ToString();
                process_date = Convert.ToDateTime(dt.Rows[0]["process_date"].ToString());
                process_by = Convert.ToInt64(dt.Rows[0]["process_by"].ToString());
                error_log = dt.Rows[0]["error_log"].ToString();
            }
            return dt;
        }

        #endregion
    }
}
