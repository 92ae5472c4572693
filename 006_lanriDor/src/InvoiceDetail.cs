/*
 * Holds one invoice line as fifteen properties, from Id_cicode and Descripcion through Balance,
 * htsus and weight. Every property is a private field behind a setter that returns early when the
 * value compares equal. The two constructors either leave everything at defaults or fill all
 * fifteen values in one call. No property is computed from another, so SubTotal is stored as
 * passed and need not equal Cantidad times Costo.
 */
using System;

namespace lanriDor
{
    public class InvoiceDetail
    {
        /// <summary>
        /// UInt64, so it has no negative range. The full constructor fills it from its
        /// _MyID_Material argument.
        /// </summary>
        private UInt64 _id_cicode;
        public UInt64 Id_cicode
        {
            get { return _id_cicode; }
            set
            {
                if (_id_cicode == value)
                    return;
                _id_cicode = value;
            }
        }
        private string _Descripcion;
        public string Descripcion
        {
            get { return _Descripcion; }
            set
            {
                if (_Descripcion == value)
                    return;
                _Descripcion = value;
            }
        }
        private decimal _Cantidad;
        public decimal Cantidad
        {
            get { return _Cantidad; }
            set
            {
                if (_Cantidad == value)
                    return;
                _Cantidad = value;
            }
        }
        private decimal _Costo;
        public decimal Costo
        {
            get { return _Costo; }
            set
            {
                if (_Costo == value)
                    return;
                _Costo = value;
            }
        }
        /// <summary>
        /// Stored as given. With Cantidad 3 and Costo 2.5, SubTotal stays whatever the caller
        /// passed, whether 7.5 or not.
        /// </summary>
        private decimal _SubTotal;
        public decimal SubTotal
        {
            get { return _SubTotal; }
            set
            {
                if (_SubTotal == value)
                    return;
                _SubTotal = value;
            }
        }
        private UInt32 _ID_Fraccion;
        public UInt32 ID_Fraccion
        {
            get { return _ID_Fraccion; }
            set
            {
                if (_ID_Fraccion == value)
                    return;
                _ID_Fraccion = value;
            }
        }
        private string _ID_Pais;
        public string ID_Pais
        {
            get { return _ID_Pais; }
            set
            {
                if (_ID_Pais == value)
                    return;
                _ID_Pais = value;
            }
        }
        /// <summary>
        /// This is a double, unlike the decimal weight below. Double comparison treats NaN as
        /// unequal to itself, so assigning NaN always writes. It treats 0.0 as equal to -0.0, so
        /// -0.0 over 0.0 is skipped.
        /// </summary>
        private Double _Peso_x_Partida;
        public Double Peso_x_Partida
        {
            get { return _Peso_x_Partida; }
            set
            {
                if (_Peso_x_Partida == value)
                    return;
                _Peso_x_Partida = value;
            }
        }
        private string _ID_UMC;
        public string ID_UMC
        {
            get { return _ID_UMC; }
            set
            {
                if (_ID_UMC == value)
                    return;
                _ID_UMC = value;
            }
        }
        private string _UM_Tarifa;
        public string UM_Tarifa
        {
            get { return _UM_Tarifa; }
            set
            {
                if (_UM_Tarifa == value)
                    return;
                _UM_Tarifa = value;
            }
        }
        /// <summary>
        /// Cantidad_Tarifa is a separate decimal from Cantidad, and nothing converts between them
        /// here.
        /// </summary>
        private decimal _Cantidad_Tarifa;
        public decimal Cantidad_Tarifa
        {
            get { return _Cantidad_Tarifa; }
            set
            {
                if (_Cantidad_Tarifa == value)
                    return;
                _Cantidad_Tarifa = value;
            }
        }
        private string _Informacion_Extra;
        public string Informacion_Extra
        {
            get { return _Informacion_Extra; }
            set
            {
                if (_Informacion_Extra == value)
                    return;
                _Informacion_Extra = value;
            }
        }
        private decimal _Balance;
        public decimal Balance
        {
            get { return _Balance; }
            set
            {
                if (_Balance == value)
                    return;
                _Balance = value;
            }
        }
        private string _htsus;
        public string htsus
        {
            get { return _htsus; }
            set
            {
                if (_htsus == value)
                    return;
                _htsus = value;
            }

        }
        /// <summary>
        /// Decimal, so a value passed as _MyWeight keeps its exact digits. Peso_x_Partida above is
        /// floating point and can round; for example, 0.1 is not exact as a double.
        /// </summary>
        private decimal _weight;
        public decimal weight
        {
            

            get { return _weight; }
	        set { if(_weight == value )
                    return;
                    _weight = value; }
        }

        /// <summary>
        /// Leaves every field at its default: 0 for numbers and null for strings.
        /// </summary>
        public InvoiceDetail() { }
        /// <summary>
        /// Assigns all fifteen values through the setters in declaration order. Each field starts
        /// at its default, so a 0 or null argument takes the early return but gives the same
        /// result.
        /// </summary>
        public InvoiceDetail(UInt64 _MyID_Material,string _MyDescripcion,decimal _MyCantidad, decimal _MyCosto,decimal _MySubTotal,UInt32 _MyID_Fraccion,string _MyID_Pais,Double _MyPeso_x_Partida,string _MyID_UMC,string _MyUM_Tarifa,decimal _MyCantidad_Tarifa,string _MyInformacion_Extra,decimal _MyBalance,string _MyHtsus,decimal _MyWeight)
        {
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
            htsus = _MyHtsus;
            weight = _MyWeight;
        }
    }
}
