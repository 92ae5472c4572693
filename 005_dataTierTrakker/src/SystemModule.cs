/*
 * Wraps a ConnectDB reference behind the MiConexion property, whose setter assigns only when the
 * value differs. The class also declares private fields for a parameter dictionary and for class
 * and method names.
 */
using System;
using System.Collections.Generic;
using ABLM.Trakker.Config;

namespace dataTierTrakker
{   
    public class SystemModule
    {
        private ConnectDB _MiConexion;
        private SortedDictionary<String, Object> _ParametersSP;
        private String clase;
        private String metodo;
        
        public ConnectDB MiConexion
        {
            get
            {
                return _MiConexion;
            }
            set
            {
                if (_MiConexion == value) return;
                _MiConexion = value;
            }
        }
    }
}
