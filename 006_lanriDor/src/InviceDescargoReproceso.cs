/*
 * Internal record holding two strings, Factura and Fecha, and three UInt16 values, Partidas,
 * Avance and Estatus. Each is stored through a setter that skips equal values.
 */
using System;

namespace lanriDor
{
    class InviceDescargoReproceso
    {
        private string _Factura;

        public string Factura
        {
            get { return _Factura; }
            set
            {
                if (_Factura == value)
                    return;
                _Factura = value;
            }
        }
        /// <summary>
        /// Fecha is a string, so no date parsing or format check happens when it is set.
        /// </summary>
        private string _Fecha;

        public string Fecha
        {
            get { return _Fecha; }
            set
            {
                if (_Fecha == value)
                    return;
                _Fecha = value;
            }
        }
        /// <summary>
        /// Partidas and Avance are separate UInt16 values from 0 to 65535. Nothing keeps Avance at
        /// or below Partidas.
        /// </summary>
        private UInt16 _Partidas;

        public UInt16 Partidas
        {
            get { return _Partidas; }
            set
            {
                if (_Partidas == value)
                    return;
                _Partidas = value;
            }
        }
        private UInt16 _Avance;

        public UInt16 Avance
        {
            get { return _Avance; }
            set
            {
                if (_Avance == value)
                    return;
                _Avance = value;
            }
        }
        private UInt16 _Estatus;

        public UInt16 Estatus
        {
            get { return _Estatus; }
            set
            {
                if (_Estatus == value)
                    return;
                _Estatus = value;
            }
        }
    }
}
