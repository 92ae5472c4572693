/*
 * Carries five values for one invoice record, with no logic of its own: Factura and Fecha as
 * strings and three UInt16 counters. The class has no access modifier, so it is internal and only
 * code in the same assembly can use it.
 */
using System;

namespace lanriDor
{
    class InviceDescargoReproceso
    {
        private string _Factura;
        /// <summary>
        /// Fecha is a string, not a DateTime, so no date format is checked; any text, null
        /// included, is stored as given.
        /// </summary>
        private string _Fecha;
        /// <summary>
        /// Partidas, Avance and Estatus are UInt16 and hold 0 to 65535; converting a negative or
        /// larger number with Convert.ToUInt16 throws OverflowException.
        /// </summary>
        private UInt16 _Partidas;
        private UInt16 _Avance;
        private UInt16 _Estatus;

        public String Factura
        {
            get { return _Factura; }
            set
            {
                if (_Factura != value)
                {
                    _Factura = value;
                }
            }
        }

        public String Fecha
        {
            get { return _Fecha; }
            set
            {
                if (_Fecha != value)
                {
                    _Fecha = value;
                }
            }
        }

        public UInt16 Partidas
        {
            get { return _Partidas; }
            set
            {
                if (_Partidas != value)
                {
                    _Partidas = value;
                }
            }
        }

        public UInt16 Avance
        {
            get { return _Avance; }
            set
            {
                if (_Avance != value)
                {
                    _Avance = value;
                }
            }
        }

        public UInt16 Estatus
        {
            get { return _Estatus; }
            set
            {
                if (_Estatus != value)
                {
                    _Estatus = value;
                }
            }
        }
    }
}
