/*
 * Gathers the settings for a connection (user, password, data source, server and port) into one
 * object filled by a single constructor. Each setter returns early on an equal value and otherwise
 * just stores it. Nothing here opens a connection or validates the inputs.
 */
using System;

namespace lanriDor
{
    public class Conexion
    {
        private string _user;

        public string user
        {
            get { return _user; }
            set 
            {
                if (_user == value)
                    return;
                _user = value; 
            }
        }
        private string _password;

        public string password
        {
            get { return _password; }
            set 
            {
                if (_password == value)
                    return; 
                _password = value; 
            }
        }
        private string _dataSource;

        public string dataSource
        {
            get { return _dataSource; }
            set 
            {
                if (_dataSource == value)
                    return;
                _dataSource = value; 
            }
        }
        private string _Server;

        public string Server
        {
            get { return _Server; }
            set
            {
                if (_Server == value)
                    return;
                _Server = value;
            }
        }
        /// <summary>
        /// UInt16 covers 0 to 65535, which spans every TCP port number, so an out-of-range port
        /// cannot be stored.
        /// </summary>
        private UInt16 _Port;

        public UInt16 Port
        {
            get { return _Port; }
            set
            {
                if (_Port == value)
                    return;
                _Port = value;
            }
        }
        /// <summary>
        /// Assigns through the setters. The order, with Port before Server, does not matter because
        /// no setter reads another field.
        /// </summary>
        public Conexion(string User_, string Password_, string DataSource_, string Server_, UInt16 Port_)
        {
            user = User_;
            password = Password_;
            dataSource = DataSource_;
            Port = Port_;
            Server = Server_;
        }
    }
}
