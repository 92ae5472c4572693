/*
 * Stores one restriction row: uint Master and SlaveID values, the module fields Modulo_Master,
 * id_modulo and descripcion, eleven Boolean flags, and id_rol. Every property setter returns early
 * on an unchanged value and otherwise stores it, with no validation. The object is filled either
 * property by property after the empty constructor, or all at once by the seventeen-argument
 * constructor, which routes each argument through its setter.
 */
namespace lanriDor
{
    public class clsRestricciones
    { 
        /// <summary>
        /// Master and SlaveID are uint, so they cannot hold negative values, and a signed id must
        /// be converted before assignment.
        /// </summary>
        private uint _Master; 

        private uint _SlaveID;

        private string _Modulo_Master;

        private uint _id_modulo;

        private string _descripcion;

        private bool _agregar;

        private bool _editar;

        private bool _borrar;

        private bool _consultar;

        private bool _reporte;

        private bool _adjuntar;

        private bool _copiar;

        private bool _calcular;
        
        private bool _autorizar;
 
        private bool _cancelar;

        private bool _todo;

        private uint _id_rol;


        public uint Master
        {
            get { return _Master; }
            set
            {
                if (_Master == value)
                    return;

                _Master = value; 
                
            }
        }

        public uint SlaveID
        {
            get { return _SlaveID; }
            set
            {
                if (_SlaveID == value)
                    return;

                _SlaveID = value; 
                
            }
        }


        public string Modulo_Master
        {
            get { return _Modulo_Master; }
            set
            {
                if (_Modulo_Master == value)
                    return;

                _Modulo_Master = value; 
                
            }
        }

        public uint id_modulo
        {
            get { return _id_modulo; }
            set
            {
                if (_id_modulo == value)
                    return;

                _id_modulo = value; 
                
            }
        }

        public string descripcion
        {
            get { return _descripcion; }
            set
            {
                if (_descripcion == value)
                    return;

                _descripcion = value; 
                
            }
        }

        public bool agregar
        {
            get { return _agregar; }
            set
            {
                if (_agregar == value)
                    return;

                _agregar = value; 
                
            }
        }

        public bool editar
        {
            get { return _editar; }
            set
            {
                if (_editar == value)
                    return;

                _editar = value; 
                
            }
        }

        public bool borrar
        {
            get { return _borrar; }
            set
            {
                if (_borrar == value)
                    return;

                _borrar = value; 
                
            }
        }

        public bool consultar
        {
            get { return _consultar; }
            set
            {
                if (_consultar == value)
                    return;

                _consultar = value; 
                
            }
        }

        public bool reporte
        {
            get { return _reporte; }
            set
            {
                if (_reporte == value)
                    return;

                _reporte = value; 
                
            }
        }

        public bool adjuntar
        {
            get { return _adjuntar; }
            set
            {
                if (_adjuntar == value)
                    return;

                _adjuntar = value; 
                
            }
        }

        public bool copiar
        {
            get { return _copiar; }
            set
            {
                if (_copiar == value)
                    return;

                _copiar = value; 
                
            }
        }

        public bool calcular
        {
            get { return _calcular; }
            set
            {
                if (_calcular == value)
                    return;

                _calcular = value; 
                
            }
        }

        public bool autorizar
        {
            get { return _autorizar; }
            set
            {
                if (_autorizar == value)
                    return;

                _autorizar = value; 
                
            }
        }

        public bool cancelar
        {
            get { return _cancelar; }
            set
            {
                if (_cancelar == value)
                    return;

                _cancelar = value; 
                
            }
        }

        public bool todo
        {
            get { return _todo; }
            set
            {
                if (_todo == value)
                    return;

                _todo = value; 
                
            }
        }


        public uint id_rol
        {
            get { return _id_rol; }
            set
            {
                if (_id_rol == value)
                    return;

                _id_rol = value; 
                
            }
        }


        /// <summary>
        /// Leaves ids at 0, strings null and every flag false, so a new instance has no flag set
        /// until a caller assigns one.
        /// </summary>
        public clsRestricciones() { }


        /// <summary>
        /// Eleven Boolean parameters come in a row, from p_agregar to p_todo, so a call that shifts
        /// or swaps one still compiles and stores the wrong flag; named arguments avoid this. The
        /// ids come first except p_id_rol, which is last, after all the flags.
        /// </summary>
        public clsRestricciones(uint p_Master,
                                uint p_SlaveID,
                                string p_Modulo_Master,
                                uint p_id_modulo,   
                                string p_descripcion,
                                bool p_agregar,
                                bool p_editar,
                                bool p_borrar,
                                bool p_consultar,
                                bool p_reporte,
                                bool p_adjuntar,
                                bool p_copiar,
                                bool p_calcular,                                    
                                bool p_autorizar,
                                bool p_cancelar,
                                bool p_todo,
                                uint p_id_rol)
        {        
            // Assignments follow parameter order, each through its setter. Because the object is
            // new, an argument equal to the default (0, false or null) hits the early return, and
            // the field keeps that same default.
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
