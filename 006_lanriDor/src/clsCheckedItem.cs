/*
 * Holds two independent flags, which its constructor sets to true and false.
 */
using System;

namespace lanriDor
{
    public class clsCheckedItem
    {
        private Boolean _activo;

        public Boolean activo
        {
            get { return _activo; }
            set 
            {
                if (_activo == value)
                    return;
                _activo = value; 
            }
        }
        private Boolean _inactivo;

        public Boolean inactivo
        {
            get { return _inactivo; }
            set 
            {
                if (_inactivo == value)
                    return;

                _inactivo = value;
            }
        }
        /// <summary>
        /// Setting inactivo to false matches the default and takes the early return. Nothing later
        /// keeps the two flags opposite, so both can become true.
        /// </summary>
        public clsCheckedItem()
        {
            activo = true;
            inactivo = false;
        }
    }
}
