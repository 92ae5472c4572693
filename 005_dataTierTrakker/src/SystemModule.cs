using System;
using System.Collections.Generic;
using ABLM.Trakker.Config;
using conection = ABLM.Trakker.Config.ConnectDB;

namespace dataTierTrakker
{   
    /// <summary>
    /// Only the connection property is exposed. The other fields are not read or written by the
    /// shown code.
    /// </summary>
    public class SystemModule
    {
        private conection _MiConexion;
        private SortedDictionary<String, Object> _ParametersSP;
        private String clase;
        private String metodo;
        
        public conection MiConexion
        {
            get
            {
                return _MiConexion;
            }
            set
            {
                // Compares references, so assigning the same instance again does nothing.
                if ((object)_MiConexion == (object)value) return;
                _MiConexion = value;
            }
        }
    }
}
