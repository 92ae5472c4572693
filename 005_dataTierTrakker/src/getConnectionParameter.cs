/*
 * Gives each entity here a sorted parameter dictionary, class and method names and a ConnectDB
 * reference, plus a Dispose that drops them.
 */
using ABLM.Trakker.Config;
using System;
using System.Collections.Generic;

namespace dataTierTrakker
{
    public class getConnectionParameter : IDisposable
    {
        #region Properties

        public SortedDictionary<string, object> myParameterSP { get; set; }
        public String myClass { get; set; }
        public String myMetod { get; set; }
        public ConnectDB myConn { get; set; }

        #endregion

        #region Constructor/Destructor

        public getConnectionParameter() 
        {
            myParameterSP = new SortedDictionary<string, object>();
        }
        
        #endregion

        /// <summary>
        /// Only drops references; myConn itself is not disposed here. Any operation called
        /// afterwards throws NullReferenceException at myParameterSP.Clear().
        /// </summary>
        public void Dispose()
        {
            myClass = String.Empty;
            myMetod = String.Empty;
            myParameterSP = null;
            myConn = null;
            GC.SuppressFinalize(this);
        }

    }
}
