using System;

using lanriDor;

namespace lanriDor
{
    public class clsRestricciones
    {
        /// <summary>
        /// Master, SlaveID, id_modulo and id_rol are uint (0 to 4294967295), and Convert.ToUInt32
        /// throws OverflowException on a negative database value.
        /// </summary>
        private uint _Master;
        private uint _SlaveID;
        /// <summary>
        /// Modulo_Master is text while id_modulo is a number, and nothing here ties the two
        /// together.
        /// </summary>
        private string _Modulo_Master;
        private uint _id_modulo;
        private string _descripcion;
        private Boolean _agregar;
        private Boolean _editar;
        private Boolean _borrar;
        private Boolean _consultar;
        private Boolean _reporte;
        private Boolean _adjuntar;
        private Boolean _copiar;
        private Boolean _calcular;
        /// <summary>
        /// autorizar and cancelar are independent, so both may be true at once.
        /// </summary>
        private Boolean _autorizar;
        private Boolean _cancelar;
        private Boolean _todo;
        private uint _id_rol;

        public uint Master
        {
            get { return _Master; }
            set
            {
                // The inequality test only skips an equal value. No event fires either way, so
                // each setter behaves as a plain assignment.
                if (_Master != value)
                {
                    _Master = value;
                }
            }
        }

        public uint SlaveID
        {
            get { return _SlaveID; }
            set
            {
                if (_SlaveID != value)
                {
                    _SlaveID = value;
                }
            }
        }

        public String Modulo_Master
        {
            get { return _Modulo_Master; }
            set
            {
                // Strings are compared by content here, and null differs from the empty string, so
                // a change from null to empty is stored.
                if (_Modulo_Master != value)
                {
                    _Modulo_Master = value;
                }
            }
        }

        public uint id_modulo
        {
            get { return _id_modulo; }
            set
            {
                if (_id_modulo != value)
                {
                    _id_modulo = value;
                }
            }
        }

        public String descripcion
        {
            get { return _descripcion; }
            set
            {
                if (_descripcion != value)
                {
                    _descripcion = value;
                }
            }
        }

        public Boolean agregar
        {
            get { return _agregar; }
            set
            {
                if (_agregar != value)
                {
                    _agregar = value;
                }
            }
        }

        public Boolean editar
        {
            get { return _editar; }
            set
            {
                if (_editar != value)
                {
                    _editar = value;
                }
            }
        }

        public Boolean borrar
        {
            get { return _borrar; }
            set
            {
                if (_borrar != value)
                {
                    _borrar = value;
                }
            }
        }

        public Boolean consultar
        {
            get { return _consultar; }
            set
            {
                if (_consultar != value)
                {
                    _consultar = value;
                }
            }
        }

        public Boolean reporte
        {
            get { return _reporte; }
            set
            {
                if (_reporte != value)
                {
                    _reporte = value;
                }
            }
        }

        public Boolean adjuntar
        {
            get { return _adjuntar; }
            set
            {
                if (_adjuntar != value)
                {
                    _adjuntar = value;
                }
            }
        }

        public Boolean copiar
        {
            get { return _copiar; }
            set
            {
                if (_copiar != value)
                {
                    _copiar = value;
                }
            }
        }

        public Boolean calcular
        {
            get { return _calcular; }
            set
            {
                if (_calcular != value)
                {
                    _calcular = value;
                }
            }
        }

        public Boolean autorizar
        {
            get { return _autorizar; }
            set
            {
                if (_autorizar != value)
                {
                    _autorizar = value;
                }
            }
        }

        public Boolean cancelar
        {
            get { return _cancelar; }
            set
            {
                if (_cancelar != value)
                {
                    _cancelar = value;
                }
            }
        }

        public Boolean todo
        {
            get { return _todo; }
            set
            {
                if (_todo != value)
                {
                    _todo = value;
                }
            }
        }

        public uint id_rol
        {
            get { return _id_rol; }
            set
            {
                if (_id_rol != value)
                {
                    _id_rol = value;
                }
            }
        }

        /// <summary>
        /// Leaves strings null, numbers 0 and flags false.
        /// </summary>
        public clsRestricciones() { }

        /// <summary>
        /// Arguments follow the order in which the fields are declared. Eleven of them are
        /// consecutive Booleans, so two flags passed in swapped positions still compile without any
        /// warning.
        /// </summary>
        public clsRestricciones(
            uint p_Master,
            uint p_SlaveID,
            String p_Modulo_Master,
            uint p_id_modulo,
            String p_descripcion,
            Boolean p_agregar,
            Boolean p_editar,
            Boolean p_borrar,
            Boolean p_consultar,
            Boolean p_reporte,
            Boolean p_adjuntar,
            Boolean p_copiar,
            Boolean p_calcular,
            Boolean p_autorizar,
            Boolean p_cancelar,
            Boolean p_todo,
            uint p_id_rol
            )
        {
            // Assigning through the properties means that any check later put in a setter also
            // covers objects built by this constructor.
            Master = p_Master;
            SlaveID = p_SlaveID;
            Modulo_Master = p_Modulo_Master;
            id_modulo = p_id_modulo;
            descripcion = p_descripcion;
            agregar = p_agregar;
            editar = p_editar;
            borrar = p_borrar;
            consultar = p_consultar;
            reporte = p_reporte;
            adjuntar = p_adjuntar;
            copiar = p_copiar;
            calcular = p_calcular;
            autorizar = p_autorizar;
            cancelar = p_cancelar;
            todo = p_todo;
            id_rol = p_id_rol;
        }
    }
}
