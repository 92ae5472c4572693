/*
 * Pairs a text label with a numeric ID for one search filter, both set at construction.
 */
using System;

namespace lanriDor
{
    public class FiltroparaBusqueda
    {
        private string _LeyendaFiltro;
        public string LeyendaFiltro
        {
            get { return _LeyendaFiltro; }
            set
            {
                if (_LeyendaFiltro == value)
                    return;
                _LeyendaFiltro = value;
            }
        }
        private UInt16 _IDFiltro;
        public UInt16 IDFiltro
        {
            get { return _IDFiltro; }
            set
            {
                if (_IDFiltro == value)
                    return;
                _IDFiltro = value;
            }
        }
        /// <summary>
        /// Writes the backing fields directly rather than through the setters, so the equality
        /// guard plays no part here.
        /// </summary>
        public FiltroparaBusqueda(string Leyenda, UInt16 ID)
        {
            _LeyendaFiltro = Leyenda;
            _IDFiltro = ID;
        }
    }
}
