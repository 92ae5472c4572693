/*
 * Holds two plain data records: a postal address that belongs to an id_clienteproveedor and an
 * id_lugar, and a detail line with quantity, cost, subtotal, balance and an exported flag. Each
 * property setter returns early when the new value equals the stored one, so assigning the same
 * value changes nothing. String setters compare with ==, which in C# compares contents, not
 * references. Neither class checks ranges or computes totals. The only behaviour beyond storage is
 * SeleccionarDireccion building a one-line address text from its string fields.
 */
namespace lanriDor
{
    /// <summary>
    /// Address record whose flags mark it as fiscal, shipping or default, and whose RegistroNuevo
    /// and RegistroEliminado flags let a caller track whether the record is new or removed in an
    /// edited list.
    /// </summary>
    public class SeleccionarDireccion
    {
        private ulong _id_direccion;
        private uint _id_lugar;
        private uint _id_clienteproveedor;
        private string _calle;
        private string _NoInt;
        private string _NoExt;
        private string _Colonia;
        private string _Lugar;
        private string _Ciudad;
        private string _Estado;
        private string _Pais;
        private string _CodigoPostal;
        private bool _DireccionFiscal;
        private bool _DireccionEmbarque;
        private bool _DireccionPredeterminada;
        /// <summary>
        /// A ushort limits this id to 0 through 65535; the constructor always starts it at 0.
        /// </summary>
        private ushort _id_atencionA;
        private string _AtencionA;
        /// <summary>
        /// Only stored here; nothing in this class reads these two flags.
        /// </summary>
        private bool _RegistroNuevo;
        private bool _RegistroEliminado;

        public ulong id_direccion
        {
            get { return _id_direccion; }
            // The same guard-then-assign pattern repeats in every property below, so a setter with
            // an unchanged value leaves the field untouched.
            set
            {
                if (_id_direccion == value) return;
                _id_direccion = value;
            }
        }
        public uint id_lugar
        {
            get { return _id_lugar; }
            set
            {
                if (_id_lugar == value) return;
                _id_lugar = value;
            }
        }
        public uint id_clienteproveedor
        {
            get { return _id_clienteproveedor; }
            set
            {
                if (_id_clienteproveedor == value) return;
                _id_clienteproveedor = value;
            }
        }
        public string calle
        {
            get { return _calle; }
            set
            {
                if (_calle == value) return;
                _calle = value;
            }
        }
        public string NoInt
        {
            get { return _NoInt; }
            set
            {
                if (_NoInt == value) return;
                _NoInt = value;
            }
        }
        public string NoExt
        {
            get { return _NoExt; }
            set
            {
                if (_NoExt == value) return;
                _NoExt = value;
            }
        }
        public string Colonia
        {
            get { return _Colonia; }
            set
            {
                if (_Colonia == value) return;
                _Colonia = value;
            }
        }
        public string Lugar
        {
            get { return _Lugar; }
            set
            {
                if (_Lugar == value) return;
                _Lugar = value;
            }
        }
        public string Ciudad
        {
            get { return _Ciudad; }
            set
            {
                if (_Ciudad == value) return;
                _Ciudad = value;
            }
        }
        public string Estado
        {
            get { return _Estado; }
            set
            {
                if (_Estado == value) return;
                _Estado = value;
            }
        }
        public string Pais
        {
            get { return _Pais; }
            set
            {
                if (_Pais == value) return;
                _Pais = value;
            }
        }
        public string CodigoPostal
        {
            get { return _CodigoPostal; }
            set
            {
                if (_CodigoPostal == value) return;
                _CodigoPostal = value;
            }
        }
        public bool DireccionFiscal
        {
            get { return _DireccionFiscal; }
            set
            {
                if (_DireccionFiscal == value) return;
                _DireccionFiscal = value;
            }
        }
        public bool DireccionEmbarque
        {
            get { return _DireccionEmbarque; }
            set
            {
                if (_DireccionEmbarque == value) return;
                _DireccionEmbarque = value;
            }
        }
        public ushort ID_AtencionA
        {
            get { return _id_atencionA; }
            set
            {
                if (_id_atencionA == value) return;
                _id_atencionA = value;
            }
        }
        public bool DireccionPredeterminada
        {
            get { return _DireccionPredeterminada; }
            set
            {
                if (_DireccionPredeterminada == value) return;
                _DireccionPredeterminada = value;
            }
        }
        public string AtencionA
        {
            get { return _AtencionA; }
            set
            {
                if (_AtencionA == value) return;
                _AtencionA = value;
            }
        }
        public bool RegistroNuevo
        {
            get { return _RegistroNuevo; }
            set
            {
                if (_RegistroNuevo == value) return;
                _RegistroNuevo = value;
            }
        }
        public bool RegistroEliminado
        {
            get { return _RegistroEliminado; }
            set
            {
                if (_RegistroEliminado == value) return;
                _RegistroEliminado = value;
            }
        }
        /// <summary>
        /// The parameter order puts the client id second and the place id third, the reverse of the
        /// field order, so a call that swaps them still compiles because both are uint. The four
        /// trailing flags default to false.
        /// </summary>
        public SeleccionarDireccion(ulong _Myid_direccion, uint _Myid_clienteproveedor, uint _Myid_lugar, string _Mycalle, string _MyNoInt, string _MyNoExt, string _MyColonia, string _MyLugar, string _MyCiudad, string _MyEstado, string _MyPais
                                    , string _MyCodigoPostal, bool _MyDireccionPredeterminada, bool _MyRegistroNuevo = false
                                    , bool _MyDireccionFiscal = false, bool _MyDireccionEmbarque = false, bool _MyRegistroEliminado = false
      )
        {
            id_direccion = _Myid_direccion;
            id_lugar = _Myid_lugar;
            id_clienteproveedor = _Myid_clienteproveedor;
            calle = _Mycalle;
            NoInt = _MyNoInt;
            NoExt = _MyNoExt;
            Colonia = _MyColonia;
            Lugar = _MyLugar;
            Ciudad = _MyCiudad;
            Estado = _MyEstado;
            Pais = _MyPais;
            CodigoPostal = _MyCodigoPostal;
            DireccionFiscal = _MyDireccionFiscal;
            DireccionEmbarque = _MyDireccionEmbarque;
            DireccionPredeterminada = _MyDireccionPredeterminada;            
            // No parameter supplies the attention contact, so both fields start empty (0 and
            // string.Empty) and must be assigned through ID_AtencionA and AtencionA after
            // construction.
            _id_atencionA = 0;
            AtencionA = string.Empty;
            RegistroNuevo = _MyRegistroNuevo;
            // Writes the field directly instead of the property. Because the setter only guards
            // and assigns, the result is the same.
            _RegistroEliminado = _MyRegistroEliminado;
        }
        /// <summary>
        /// Concatenates the street, numbers, neighbourhood, city, state, country and postal code
        /// with fixed labels. For example, "Calle 5", "2", "15", "Centro", "Leon", "Gto", "Mexico"
        /// and "37000" give "Calle 5 No. Int. 2 No. Ext.15 Col.Centro, Cd.Leon Edo.Gto, Mexico
        /// c.p.37000", with no space after "Ext.", "Col." or "c.p.". A null field adds nothing,
        /// because string + treats null as empty. Lugar, the ids, the flags and AtencionA are left
        /// out.
        /// </summary>
        public string direccionSeleccionada()
        {
            return calle + " No. Int. " + NoInt + " No. Ext." + NoExt + " Col." + Colonia + ", Cd." + Ciudad + " Edo." + Estado + ", " + Pais + " c.p." + CodigoPostal;
        }
    }
    /// <summary>
    /// Detail line that stores an item's code, description, amounts and export state, with no logic
    /// beyond the equality-guarded setters.
    /// </summary>
    public class ShipsetDetail
    {
        // Private members
        private long _Id_cicode;
        /// <summary>
        /// Text code kept alongside the numeric Id_cicode. Nothing in this class keeps the two
        /// consistent.
        /// </summary>
        private string _cicode;
        private string _Descripcion;
        /// <summary>
        /// The decimal amounts keep exact base-10 values, so money and quantities avoid binary
        /// rounding.
        /// </summary>
        private decimal _Cantidad;
        private decimal _Costo;
        private decimal _SubTotal;
        private decimal _Balance;
        private string _ID_UMC;
        private bool _exported;

        // Public properties
        public long Id_cicode
        {
            get { return _Id_cicode; }
            set
            {
                if (_Id_cicode == value) return;
                _Id_cicode = value;
            }
        }
        public string cicode
        {
            get { return _cicode; }
            set
            {
                if (_cicode == value) return;
                _cicode = value;
            }
        }
        public string Descripcion
        {
            get { return _Descripcion; }
            set
            {
                if (_Descripcion == value) return;
                _Descripcion = value;
            }
        }

        public decimal Cantidad
        {
            get { return _Cantidad; }
            set
            {
                if (_Cantidad == value) return;
                _Cantidad = value;
            }
        }

        public decimal Costo
        {
            get { return _Costo; }
            set
            {
                if (_Costo == value) return;
                _Costo = value;
            }
        }
        /// <summary>
        /// Stored as given, not computed from Cantidad times Costo. For example, Cantidad 3 and
        /// Costo 2.50 leave SubTotal at 0 until a caller sets 7.50.
        /// </summary>
        public decimal SubTotal
        {
            get { return _SubTotal; }
            set
            {
                if (_SubTotal == value) return;
                _SubTotal = value;
            }
        }
        /// <summary>
        /// Also only stored, so its relation to SubTotal or Cantidad is set entirely by the code
        /// that assigns it.
        /// </summary>
        public decimal Balance
        {
            get { return _Balance; }
            set
            {
                if (_Balance == value) return;
                _Balance = value;
            }
        }
        /// <summary>
        /// Held as a string rather than a number, so the setter's comparison is by text.
        /// </summary>
        public string ID_UMC
        {
            get { return _ID_UMC; }
            set
            {
                if (_ID_UMC == value) return;
                _ID_UMC = value;
            }
        }
        /// <summary>
        /// Starts false with the object and changes only when a caller sets it.
        /// </summary>
        public bool exported
        {
            get { return _exported; }
            set
            {
                if (_exported == value) return;
                _exported = value;
            }
        }         
        
    }
}
