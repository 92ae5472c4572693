/*
 * Represents one line item: a numeric code, several text fields, Decimal amounts and a Double
 * weight. It can be built empty and filled property by property, or filled in one call by the
 * thirteen-argument constructor, which sends each argument through its property setter. Nothing is
 * computed here. SubTotal, Balance and Cantidad_Tarifa are stored as given, so SubTotal is never
 * checked against Cantidad times Costo.
 */
using System;

namespace lanriDor
{
    public class InvoiceDetail
    {
        /// <summary>
        /// UInt64 holds 0 up to 18446744073709551615; a negative database value passed through
        /// Convert.ToUInt64 throws OverflowException instead of wrapping.
        /// </summary>
        private UInt64 _id_cicode;
        private String _Descripcion;
        private Decimal _Cantidad;
        private Decimal _Costo;
        private Decimal _SubTotal;
        /// <summary>
        /// ID_Fraccion is UInt32, so it is limited to 0 through 4294967295.
        /// </summary>
        private UInt32 _ID_Fraccion;
        private String _ID_Pais;
        /// <summary>
        /// Peso_x_Partida is the only binary floating value here; unlike the Decimal amounts it
        /// cannot hold most decimal fractions exactly, so 0.1 is stored as a nearby binary value.
        /// </summary>
        private Double _Peso_x_Partida;
        private String _ID_UMC;
        private String _UM_Tarifa;
        private Decimal _Cantidad_Tarifa;
        /// <summary>
        /// Informacion_Extra is free text, and no length limit is enforced here.
        /// </summary>
        private String _Informacion_Extra;
        private Decimal _Balance;

        public UInt64 Id_cicode
        {
            get { return _id_cicode; }
            set
            {
                if (_id_cicode != value)
                {
                    _id_cicode = value;
                }
            }
        }

        public String Descripcion
        {
            get { return _Descripcion; }
            set
            {
                if (_Descripcion != value)
                {
                    _Descripcion = value;
                }
            }
        }

        public Decimal Cantidad
        {
            get { return _Cantidad; }
            set
            {
                if (_Cantidad != value)
                {
                    _Cantidad = value;
                }
            }
        }

        public Decimal Costo
        {
            get { return _Costo; }
            set
            {
                if (_Costo != value)
                {
                    _Costo = value;
                }
            }
        }

        public Decimal SubTotal
        {
            get { return _SubTotal; }
            set
            {
                if (_SubTotal != value)
                {
                    _SubTotal = value;
                }
            }
        }

        public UInt32 ID_Fraccion
        {
            get { return _ID_Fraccion; }
            set
            {
                if (_ID_Fraccion != value)
                {
                    _ID_Fraccion = value;
                }
            }
        }

        public String ID_Pais
        {
            get { return _ID_Pais; }
            set
            {
                if (_ID_Pais != value)
                {
                    _ID_Pais = value;
                }
            }
        }

        public Double Peso_x_Partida
        {
            get { return _Peso_x_Partida; }
            set
            {
                if (_Peso_x_Partida != value)
                {
                    _Peso_x_Partida = value;
                }
            }
        }

        public String ID_UMC
        {
            get { return _ID_UMC; }
            set
            {
                if (_ID_UMC != value)
                {
                    _ID_UMC = value;
                }
            }
        }

        public String UM_Tarifa
        {
            get { return _UM_Tarifa; }
            set
            {
                if (_UM_Tarifa != value)
                {
                    _UM_Tarifa = value;
                }
            }
        }

        public Decimal Cantidad_Tarifa
        {
            get { return _Cantidad_Tarifa; }
            set
            {
                if (_Cantidad_Tarifa != value)
                {
                    _Cantidad_Tarifa = value;
                }
            }
        }

        public String Informacion_Extra
        {
            get { return _Informacion_Extra; }
            set
            {
                if (_Informacion_Extra != value)
                {
                    _Informacion_Extra = value;
                }
            }
        }

        public Decimal Balance
        {
            get { return _Balance; }
            set
            {
                if (_Balance != value)
                {
                    _Balance = value;
                }
            }
        }

        /// <summary>
        /// Leaves every string null and every number zero. A caller must set each property it later
        /// reads; a Descripcion that was never set, for example, is handed on as null.
        /// </summary>
        public InvoiceDetail() { }

        /// <summary>
        /// The first argument, _MyID_Material, is stored in Id_cicode; the rest map to their
        /// properties by name, in declaration order. Null strings are accepted as they are.
        /// </summary>
        public InvoiceDetail(UInt64 _MyID_Material,
            String _MyDescripcion, Decimal _MyCantidad,Decimal _MyCosto, Decimal _MySubTotal,
            UInt32 _MyID_Fraccion, String _MyID_Pais, Double _MyPeso_x_Partida, String _MyID_UMC,
            String _MyUM_Tarifa,
            Decimal _MyCantidad_Tarifa,
            String _MyInformacion_Extra, Decimal _MyBalance)
        {
            // Assigning through the properties, not the fields, means that any check added to a
            // setter also applies to objects built here.
            Id_cicode = _MyID_Material;
            Descripcion = _MyDescripcion;
            Cantidad = _MyCantidad;
            Costo = _MyCosto;
            SubTotal = _MySubTotal;
            ID_Fraccion = _MyID_Fraccion;
            ID_Pais = _MyID_Pais;
            Peso_x_Partida = _MyPeso_x_Partida;
            ID_UMC = _MyID_UMC;
            UM_Tarifa = _MyUM_Tarifa;
            Cantidad_Tarifa = _MyCantidad_Tarifa;
            Informacion_Extra = _MyInformacion_Extra;
            Balance = _MyBalance;
        }
    }
}
