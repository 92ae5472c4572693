/*
 * EmailUpdate holds one message: sender and recipient ids, subject, body, delivered and readed
 * flags with their dates, an attachment name and a folder id. Every public method sends all eleven
 * properties plus a fixed trailing field, so the object's current state, not method arguments,
 * decides what goes to the database. nuevoCorreo and buscarDestinatarios write the value of
 * myConn.lastInsertID() into id_notification and to_id respectively. Later calls on the same
 * object then send those values. Both constructors go through valorDefault, which also sets
 * myClass.
 */
using ABLM.Trakker.Config;
using lanriDor;
using System;
using System.Data;

namespace dataTierTrakker
{
    public class EmailUpdate : getConnectionParameter
    {
        #region Properties

        private long _id_notification;
        private long _from_id;
        private long _to_id;
        private string _subject;
        private string _message;
        /// <summary>
        /// The Int16 flags delivered and readed start at 0, since no constructor sets them.
        /// </summary>
        private short _delivered;
        private DateTime _delivered_date;
        private short _readed;
        private DateTime _readed_date;
        private string _attached_file;
        private Int16 _folder_id;

        public long id_notification
        {
            get { return _id_notification; }
            set
            {
                if (_id_notification == value)
                { return; }

                _id_notification = value;
            }
        }

        public long from_id
        {
            get { return _from_id; }
            set 
            {
                if (_from_id == value)
                { return; }

                _from_id = value;
            }
        }

        public long to_id
        {
            get { return _to_id; }
            set 
            {
                if (_to_id == value)
                { return; }
                _to_id = value; 
            }
        }

        public string subject
        {
            get { return _subject; }
            set 
            {
                if (_subject == value)
                { return; }
                _subject = value;
            }
        }

        public string message
        {
            get { return _message; }
            set 
            {
                if (_message == value)
                { return; }
                _message = value;
            }
        }

        public Int16 delivered
        {
            get { return _delivered; }
            set 
            {
                if (_delivered == value)
                { return; }
                _delivered = value; 
            }
        }

        public DateTime delivered_date
        {
            get { return _delivered_date; }
            set 
            {
                if (_delivered_date == value)
                { return; }
                _delivered_date = value;
            }
        }

        public Int16 readed
        {
            get { return _readed; }
            set 
            {
                if (_readed == value)
                { return; }
                _readed = value; 
            }
        }

        public DateTime readed_date
        {
            get { return _readed_date; }
            set 
            {
                if (_readed_date == value)
                { return; }
                _readed_date = value; 
            }
        }

        public string attached_file
        {
            get { return _attached_file; }
            set 
            {
                if (_attached_file == value)
                { return; }
                _attached_file = value;
            }
        }

        public Int16 folder_id
        {
            get { return _folder_id; }
            set 
            {
                if (_folder_id == value)
                { return; }
                _folder_id = value; 
            }
        }

        #endregion

        #region Constructors

        /// <summary>
        /// ID is assigned before valorDefault, which leaves id_notification alone, so the given id
        /// survives construction.
        /// </summary>
        public EmailUpdate(long ID, ConnectDB _myConn)
        {
            id_notification = ID;
            myConn = _myConn;
            valorDefault();
        }

        /// <summary>
        /// id_notification stays 0 until a caller or nuevoCorreo sets it.
        /// </summary>
        public EmailUpdate(ConnectDB _myConn)
        {
            myConn = _myConn;
            valorDefault();
        }

        #endregion

        #region Methodos

        /// <summary>
        /// lastInsertID is called only after ejecutarComando returns. If execution throws,
        /// id_notification keeps its old value.
        /// </summary>
        public void nuevoCorreo()
        {
            myMetod = TareasComunes.getClassMetod(myClass);
            parametrosMySQL();
            myConn.definirComando(myClass, myMetod, myParameterSP);
            myConn.ejecutarComando();
            id_notification = myConn.lastInsertID();
        }

        /// <summary>
        /// cambiarEstatus and moverMensaje share one body. What they send comes entirely from
        /// properties set beforehand, such as delivered, readed, folder_id and the two dates.
        /// </summary>
        public void cambiarEstatus()
        {
            myMetod = TareasComunes.getClassMetod(myClass);
            parametrosMySQL();
            myConn.definirComando(myClass, myMetod, myParameterSP);
            myConn.ejecutarComando();
        }

        public void moverMensaje()
        {
            myMetod = TareasComunes.getClassMetod(myClass);
            parametrosMySQL();
            myConn.definirComando(myClass, myMetod, myParameterSP);
            myConn.ejecutarComando();
        }

        /// <summary>
        /// Overwrites to_id with whatever myConn.lastInsertID() returns after the command,
        /// replacing any recipient id set earlier.
        /// </summary>
        public void buscarDestinatarios()
        {
            myMetod = TareasComunes.getClassMetod(myClass);
            parametrosMySQL();
            myConn.definirComando(myClass, myMetod, myParameterSP);
            myConn.ejecutarComando();
            to_id = myConn.lastInsertID();
        }

        /// <summary>
        /// Unlike buscarDestinatarios, this returns the query's rows and changes no property.
        /// </summary>
        public DataTable Destinatarios() 
        {
            myMetod = TareasComunes.getClassMetod(myClass);
            parametrosMySQL();
            myConn.definirComando(myClass, myMetod, myParameterSP);
            return myConn.llenarTabla();
        }

        void parametrosMySQL()
        {
            myParameterSP.Clear();
            myParameterSP.Add("@p_id_notification", id_notification);
            myParameterSP.Add("@p_from_id", from_id);
            myParameterSP.Add("@p_to_id", to_id);
            myParameterSP.Add("@p_subject", subject);
            myParameterSP.Add("@p_message", message);
            myParameterSP.Add("@p_delivered", delivered);
            myParameterSP.Add("@p_delivered_date", delivered_date);
            myParameterSP.Add("@p_readed", readed);
            myParameterSP.Add("@p_readed_date", readed_date);
            myParameterSP.Add("@p_attached_file", attached_file);
            myParameterSP.Add("@p_folder_id", folder_id);
            myParameterSP.Add("@p_last_field", 0);
        }

        /// <summary>
        /// Both dates parse from "1-1-1753". Because day and month are each 1, the result is
        /// January 1, 1753 whether the current culture reads day or month first. myClass is set
        /// here, so every constructor must call this method before any operation.
        /// </summary>
        void valorDefault()
        {
            message = string.Empty;
            subject = string.Empty;
            attached_file = string.Empty;
            delivered_date = Convert.ToDateTime("1-1-1753");
            readed_date = Convert.ToDateTime("1-1-1753");
            myClass = TareasComunes.getClassName(this);
        }

        #endregion
    }
}
