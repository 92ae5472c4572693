/*
 * Declares an Int16 id and three string properties, plus private connection, parameter-dictionary
 * and name fields, without deriving from getConnectionParameter.
 */
using System;
using System.Collections.Generic;
using lanriDor;
using ABLM.Trakker.Config;

namespace dataTierTrakker
{
    public class DischargeTable
    {
        #region Properties

        ConnectDB _MiConexion;
        SortedDictionary<string, object> _ParametersSP;
        String clase, metodo;

        public Int16 id { get; set; }
        public String clave { get; set; }
        public String contribucion { get; set; }
        public String abreviacion { get; set; }

        #endregion

    }
}
