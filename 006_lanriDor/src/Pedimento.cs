/*
 * Declares an internal class made only of private fields: strings, UInt16 and UInt64 ids, decimal
 * amounts, two Boolean flags and a DateTime. With no constructor or other member declared, an
 * instance gets the implicit parameterless constructor, and every field keeps its default of 0,
 * null, false or DateTime.MinValue.
 */
using System;

namespace lanriDor
{
    class Pedimento
    { 

        private ulong _ID_Pedimento;

        private String _Pedimento;
        private UInt16 _ID_OriginDestinity;
        private UInt16 _ID_Regimen;
        private UInt16 _ID_PedimentoKey;
        private UInt16 _ID_TransportMeans;
        private UInt16 _ID_Aduana;

        private decimal _RateChange;
        private String _Entrada;
        private String _Pago;
        private String _Extraccion;
        private String _Presentacion;
        private String _Original;
        private decimal _Flete;
        private decimal _Seguro;
        private decimal _Embalaje;
        private decimal _OtroIncrementable;
        private string _Observacion;

        private decimal _ValorMercancia;
        private decimal _ValorComercial;
        private decimal _ValorAduana;
        private UInt16 _FacturasenPedimento;

        private UInt16 _TipodePedimento;
        private Boolean _PedimentoRectificado;
        private UInt64 _ID_PedimentodeRectificacion;

        private decimal _MaterialImportado;
        private decimal _SaldoDisponible;
        private decimal _SaldoDesperdicio;
        private decimal _SaldoMerma;

        private Boolean _PedimentoAutorizado;
        private DateTime _FechaAutorizacion;
    }
}
