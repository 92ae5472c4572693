/*
 * Carries one notification record and moves it to and from the database through the inherited
 * myConn. Each public method takes a method value from TareasComunes.getClassMetod(myClass),
 * rebuilds six parameters from the properties, defines the command, then executes it or fills a
 * table. consultar copies the first returned row into the properties and also returns the table.
 * Both constructors set myClass and myConn, which every command method reads.
 */
using ABLM.Trakker.Config;
using lanriDor;
using System;
using System.Data;

namespace dataTierTrakker
{
    public class Notification : getConnectionParameter
    {
        private Int64 _ID_Notification;
        private string _short_name;
        private string _subject;
        private string _description;
        private int _step_workflow_use;
        private string _status;

        public Int64 ID_Notification
        {
            get => _ID_Notification;
            set
            {
                if (_ID_Notification == value)
                {
                    return;
                }
                _ID_Notification = value;
            }
        }

        public string short_name
        {
            get => _short_name;
            set
            {
                if (_short_name == value)
                {
                    return;
                }
                _short_name = value;
            }
        }

        public string subject
        {
            get => _subject;
            set
            {
                if (_subject == value)
                {
                    return;
                }
                _subject = value;
            }
        }

        public string description
        {
            get => _description;
            set
            {
                if (_description == value)
                {
                    return;
                }
                _description = value;
            }
        }

        public int step_workflow_use
        {
            get => _step_workflow_use;
            set
            {
                if (_step_workflow_use == value)
                {
                    return;
                }
                _step_workflow_use = value;
            }
        }

        public string status
        {
            get => _status;
            set
            {
                if (_status == value)
                {
                    return;
                }
                _status = value;
            }
        }
        /// <summary>
        /// Takes an Int32 id and widens it to the Int64 property. short_name and description start
        /// empty, but subject and status stay null until assigned or loaded, so they are sent as
        /// null parameters.
        /// </summary>
        public Notification(Int32 ID, ConnectDB _MiConexion)
        {
            ID_Notification = ID;
            short_name = string.Empty;
            description = string.Empty;
            myClass = TareasComunes.getClassName(this);
            myConn = _MiConexion;
        }
        /// <summary>
        /// Same setup without an id, so ID_Notification stays 0 for the commands.
        /// </summary>
        public Notification( ConnectDB _MiConexion )
        {
            myClass = TareasComunes.getClassName(this);
            myConn = _MiConexion;
            short_name = string.Empty;
            description = string.Empty;
        }
        public void registrar()
        {
            myMetod = TareasComunes.getClassMetod(myClass);
            parametrosMySQL();
            myConn.definirComando(myClass, myMetod, myParameterSP);
            myConn.ejecutarComando();
        }
        /// <summary>
        /// With zero rows the properties keep their values and the empty table is returned, so
        /// callers can test Rows.Count to detect the miss.
        /// </summary>
        public DataTable consultar()
        {
            myMetod = TareasComunes.getClassMetod(myClass);
            parametrosMySQL();
            myConn.definirComando(myClass, myMetod, myParameterSP);
            DataTable ld_tabla = myConn.llenarTabla();
            if (ld_tabla.Rows.Count > 0)
            {
                // Numbers parse through ToString and Convert: an empty id cell throws
                // FormatException before anything changes, while an empty step_workflow_use cell
                // throws after the four fields above it are already overwritten.
                ID_Notification = Convert.ToInt64 (ld_tabla.Rows[0]["ID_Notification"].ToString());
                short_name = ld_tabla.Rows[0]["short_name"].ToString();
                subject = ld_tabla.Rows[0]["subject"].ToString();
                description = ld_tabla.Rows[0]["description"].ToString();
                step_workflow_use = Convert.ToInt32(ld_tabla.Rows[0]["step_workflow_use"].ToString());
                status = ld_tabla.Rows[0]["status"].ToString();
            };
            return ld_tabla;
        }
        /// <summary>
        /// Sends all six parameters, not only the id.
        /// </summary>
        public void eliminar()
        {
            myMetod = TareasComunes.getClassMetod(myClass);
            parametrosMySQL();
            myConn.definirComando( myClass , myMetod , myParameterSP );
            myConn.ejecutarComando();
        }
        /// <summary>
        /// Clearing first means each call sends only the current six values.
        /// </summary>
        private void parametrosMySQL()
        {
            myParameterSP.Clear();
            myParameterSP.Add("@p_ID_Notification", ID_Notification);
            myParameterSP.Add("@p_short_name", short_name);
            myParameterSP.Add("@p_subject", subject);
            myParameterSP.Add("@p_description", description);
            myParameterSP.Add("@p_step_workflow_use", step_workflow_use);
            myParameterSP.Add("@p_status", status);
        }

    }
}
