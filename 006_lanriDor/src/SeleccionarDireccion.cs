/*
 * Represents one address row made of street parts, place names, a postal code and three Boolean
 * markers, and renders it as a single line of text. The constructor copies its arguments through
 * the property setters, each of which returns early on an unchanged value and otherwise stores it.
 * direccionSeleccionada then reads those properties to build the display string, so whatever the
 * constructor or later setters left there, null included, is what appears. RegistroNuevo and
 * RegistroEliminado are plain flags that the class itself never reads.
 */
using System;
using DevExpress.XtraEditors;

namespace lanriDor
{
    public class SeleccionarDireccion
    { 
        /// <summary>
        /// id_direccion is UInt64 while id_lugar and id_clienteproveedor are UInt32, so callers
        /// holding signed or wider values must convert them to these unsigned types first.
        /// </summary>
        private UInt64 _id_direccion;
        public UInt64 id_direccion
        {
            get { return _id_direccion; }
            set
            {
                if (_id_direccion == value)
                    return;

                _id_direccion = value; 
                
            }
        }

        private UInt32 _id_lugar;
        public UInt32 id_lugar
        {
            get { return _id_lugar; }
            set
            {
                if (_id_lugar == value)
                    return;

                _id_lugar = value; 
                
            }
        }

        private UInt32 _id_clienteproveedor;
        public UInt32 id_clienteproveedor
        {
            get { return _id_clienteproveedor; }
            set
            {
                if (_id_clienteproveedor == value)
                    return;

                _id_clienteproveedor = value; 
                
            }
        }

        private string _calle;
        public string calle
        {
            get { return _calle; }
            set
            {
                if (_calle == value)
                    return;

                _calle = value; 
                
            }
        }

        private string _NoInt;
        public string NoInt
        {
            get { return _NoInt; }
            set
            {
                if (_NoInt == value)
                    return;

                _NoInt = value; 
                
            }
        }

        private string _NoExt;
        public string NoExt
        {
            get { return _NoExt; }
            set
            {
                if (_NoExt == value)
                    return;

                _NoExt = value; 
                
            }
        }

        private string _Colonia;
        public string Colonia
        {
            get { return _Colonia; }
            set
            {
                if (_Colonia == value)
                    return;

                _Colonia = value; 
                
            }
        }

        private string _Lugar;
        public string Lugar
        {
            get { return _Lugar; }
            set
            {
                if (_Lugar == value)
                    return;

                _Lugar = value; 
                
            }
        }

        private string _Ciudad;
        public string Ciudad
        {
            get { return _Ciudad; }
            set
            {
                if (_Ciudad == value)
                    return;

                _Ciudad = value; 
                
            }
        }

        private string _Estado;
        public string Estado
        {
            get { return _Estado; }
            set
            {
                if (_Estado == value)
                    return;

                _Estado = value; 
                
            }
        }

        private string _Pais;
        public string Pais
        {
            get { return _Pais; }
            set
            {
                if (_Pais == value)
                    return;

                _Pais = value; 
                
            }
        }

        private string _CodigoPostal;
        public string CodigoPostal
        {
            get { return _CodigoPostal; }
            set
            {
                if (_CodigoPostal == value)
                    return;

                _CodigoPostal = value; 
                
            }
        }

        private Boolean _DireccionFiscal;
        public Boolean DireccionFiscal
        {
            get { return _DireccionFiscal; }
            set
            {
                if (_DireccionFiscal == value)
                    return;

                _DireccionFiscal = value; 
                
            }
        }

        private Boolean _DireccionEmbarque;
        public Boolean DireccionEmbarque
        {
            get { return _DireccionEmbarque; }
            set
            {
                if (_DireccionEmbarque == value)
                    return;

                _DireccionEmbarque = value; 
                
            }
        }

        /// <summary>
        /// The property is ID_AtencionA but its field is _id_atencionA; the constructor writes the
        /// field directly, which gives the same result as the setter.
        /// </summary>
        private UInt16 _id_atencionA;
        public UInt16 ID_AtencionA
        {
            get { return _id_atencionA; }
            set
            {
                if (_id_atencionA == value)
                    return;

                _id_atencionA = value; 
                
            }
        }

        private Boolean _DireccionPredeterminada;
        public Boolean DireccionPredeterminada
        {
            get { return _DireccionPredeterminada; }
            set
            {
                if (_DireccionPredeterminada == value)
                    return;

                _DireccionPredeterminada = value; 
                
            }
        }
 
        private string _AtencionA;
        public string AtencionA
        {
            get { return _AtencionA; }
            set
            {
                if (_AtencionA == value)
                    return;

                _AtencionA = value; 
                
            }
        }

        /// <summary>
        /// Set only from the constructor's optional argument or by callers; no method in this class
        /// reads it or RegistroEliminado.
        /// </summary>
        private Boolean _RegistroNuevo;
        public Boolean RegistroNuevo
        {
            get { return _RegistroNuevo; }
            set
            {
                if (_RegistroNuevo == value)
                    return;

                _RegistroNuevo = value; 
                
            }
        }

        private Boolean _RegistroEliminado;
        public Boolean RegistroEliminado
        {
            get { return _RegistroEliminado; }
            set
            {
                if (_RegistroEliminado == value)
                    return;

                _RegistroEliminado = value; 
                
            }
        }

        /// <summary>
        /// The argument order is id_direccion, id_clienteproveedor, then id_lugar, which differs
        /// from the field order, and both later ids are UInt32, so swapping them compiles silently.
        /// The four trailing Boolean parameters are optional and default to false, while
        /// DireccionPredeterminada must always be given.
        /// </summary>
        public SeleccionarDireccion(System.UInt64 _Myid_direccion
                                     ,System.UInt32 _Myid_clienteproveedor       
                                     ,System.UInt32 _Myid_lugar
                                     ,System.String _Mycalle
                                     ,System.String _MyNoInt
                                     ,System.String _MyNoExt
                                     ,System.String _MyColonia
                                     ,System.String _MyLugar
                                     ,System.String _MyCiudad
                                     ,System.String _MyEstado
                                     ,System.String _MyPais
                                     ,System.String _MyCodigoPostal
                                     ,System.Boolean _MyDireccionPredeterminada
                                     ,System.Boolean _MyRegistroNuevo = false
                                     ,System.Boolean _MyDireccionFiscal = false
                                     ,System.Boolean _MyDireccionEmbarque = false
                                     ,System.Boolean _MyRegistroEliminado = false
                            )
        {
            // Assignments follow field order rather than argument order, so the second argument,
            // _Myid_clienteproveedor, is stored only after id_lugar.
            this.id_direccion = _Myid_direccion;
            this.id_lugar = _Myid_lugar;
            this.id_clienteproveedor = _Myid_clienteproveedor;
            this.calle = _Mycalle;
            this.NoInt = _MyNoInt;
            this.NoExt = _MyNoExt;
            this.Colonia = _MyColonia;
            this.Lugar = _MyLugar;
            this.Ciudad = _MyCiudad;
            this.Estado = _MyEstado;
            this.Pais = _MyPais;
            this.CodigoPostal = _MyCodigoPostal;
            this.DireccionFiscal = _MyDireccionFiscal;
            this.DireccionEmbarque = _MyDireccionEmbarque;
            this.DireccionPredeterminada = _MyDireccionPredeterminada;
            // The AtencionA pair is not a constructor argument: it always starts as id 0 and an
            // empty string, and a caller must set ID_AtencionA and AtencionA afterwards to give it
            // a value.
            this._id_atencionA = 0;
            this.AtencionA = String.Empty;
            this.RegistroNuevo = _MyRegistroNuevo;
            // Written to the field rather than the property; because the setter only stores the
            // value, the outcome is the same.
            this._RegistroEliminado = _MyRegistroEliminado;
                                  
        }

        /// <summary>
        /// Joins calle, NoInt, NoExt, Colonia, Ciudad, Estado, Pais and CodigoPostal with fixed
        /// labels; Lugar, the ids and the flags are left out. A null part concatenates as an empty
        /// string, so no exception occurs, and its label still prints. For example, calle "A",
        /// NoInt "1", NoExt "2", Colonia "B", Ciudad "C", Estado "D", Pais "E" and CodigoPostal "3"
        /// give "A No. Int. 1 No. Ext.2 Col.B, Cd.C Edo.D, E c.p.3".
        /// </summary>
        public string direccionSeleccionada()
        {
            return calle + " No. Int. "+NoInt+" No. Ext."+NoExt+" Col."+Colonia+", Cd."+Ciudad+" Edo."+Estado+", "+Pais+" c.p."+CodigoPostal; 
        }
 
    }

  
}
