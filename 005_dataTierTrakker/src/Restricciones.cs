/*
 * Holds the permission flags one role has on one module, and reads or writes them through commands
 * on the inherited connection. Each data method gets a method name from
 * TareasComunes.getClassMetod, rebuilds fourteen parameters from id_restriccion, id_rol, id_modulo
 * and the eleven flag properties, and runs the command on myConn. The flag properties only feed
 * those parameters. permisoxModulo writes its answer into a separate clsRestricciones object that
 * is passed to the four-argument constructor. Every constructor creates the parameter dictionary;
 * the parameterless one needs asignarConexion before any command.
 */
using System;
using System.Data;
using System.Data.Common;
using System.Data.SqlClient;
using lanriDor;
using System.Collections.Generic;
using ABLM.Trakker.Config;

namespace dataTierTrakker
{
    public class Restricciones : getConnectionParameter
    {
        private Int16 _id_restriccion;
        private Int16 _id_rol;
        private Int16 _id_modulo;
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
        /// <summary>
        /// Permission object that permisoxModulo fills. It is set only through the four-argument
        /// constructor or the restriccion property, and stays null otherwise.
        /// </summary>
        private clsRestricciones _restriccion;

        public clsRestricciones restriccion
        {
            get
            {
                return _restriccion;
            }
            set
            {
                if (_restriccion == value)
                    return;

                _restriccion = value;
            }
        }

        /// <summary>
        /// This setter and all the setters below store the value only when it differs, and have no
        /// other effect.
        /// </summary>
        public Int16 id_restriccion
        {
            get { return _id_restriccion; }
            set
            {
                if (_id_restriccion == value)
                    return;

                _id_restriccion = value;
            }
        }

        public Int16 id_rol
        {
            get { return _id_rol; }
            set
            {
                if (_id_rol == value)
                    return;

                _id_rol = value;
            }
        }

        public Int16 id_modulo
        {
            get { return _id_modulo; }
            set
            {
                if (_id_modulo == value)
                    return;

                _id_modulo = value;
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
        public Restricciones()
        {
            myParameterSP = new SortedDictionary<string, object>();
            myClass = lanriDor.TareasComunes.getClassName(this);
        }
        public Restricciones(ConnectDB _MiConexion)
        {
            myParameterSP = new SortedDictionary<string, object>();
            myClass = TareasComunes.getClassName(this);
            myConn = _MiConexion;
        }
        /// <summary>
        /// ID is a role id; id_modulo stays 0.
        /// </summary>
        public Restricciones(Int16 ID, ConnectDB _MiConexion)
        {
            id_rol = ID;
            myParameterSP = new SortedDictionary<string, object>();
            myClass = TareasComunes.getClassName(this);
            myConn = _MiConexion;
        }
        /// <summary>
        /// The only constructor that sets restriccion, so use this one before calling
        /// permisoxModulo.
        /// </summary>
        public Restricciones(Int16 IDRol, Int16 IDModulo, ConnectDB _MiConexion, clsRestricciones permisoModulo)
        {
            id_rol = IDRol;
            id_modulo = IDModulo;
            myParameterSP = new SortedDictionary<string, object>();
            myClass = TareasComunes.getClassName(this);
            myConn = _MiConexion;
            restriccion = permisoModulo;
        }

        /// <summary>
        /// Writes the rule for id_rol and id_modulo from the flag properties and reads nothing
        /// back.
        /// </summary>
        public void registrarRestriccion()
        {
            myMetod = TareasComunes.getClassMetod(myClass);
            parametrosMySQL();
            myConn.definirComando(myClass, myMetod, myParameterSP);
            myConn.ejecutarComando();
        }

        /// <summary>
        /// Same steps as registrarRestriccion: all fourteen parameters are sent, whatever the
        /// command uses.
        /// </summary>
        public void Eliminar()
        {
            myMetod = TareasComunes.getClassMetod(myClass);
            parametrosMySQL();
            myConn.definirComando(myClass, myMetod, myParameterSP);
            myConn.ejecutarComando();
        }

        /// <summary>
        /// This method, listarDX, permisoxModuloGeneral and consultarModulo share the same steps
        /// and parameters, and each returns the filled table without touching any property.
        /// </summary>
        public DataTable Consultar()
        {
            myMetod = TareasComunes.getClassMetod(myClass);
            parametrosMySQL();
            myConn.definirComando(myClass, myMetod, myParameterSP);
            return myConn.llenarTabla();
        }

        public DataTable listarDX()
        {
            myMetod = TareasComunes.getClassMetod(myClass);
            parametrosMySQL();
            myConn.definirComando(myClass, myMetod, myParameterSP);
            return myConn.llenarTabla();
        }

        public DataTable permisoxModuloGeneral()
        {
            myMetod = TareasComunes.getClassMetod(myClass);
            parametrosMySQL();
            myConn.definirComando(myClass, myMetod, myParameterSP);
            return myConn.llenarTabla();
        }

        public clsRestricciones permisoxModulo()
        {
            myMetod = TareasComunes.getClassMetod(myClass);
            parametrosMySQL();
            myConn.definirComando(myClass, myMetod, myParameterSP);
            DataTable dt = myConn.llenarTabla();
            restriccion.adjuntar = Convert.ToBoolean(dt.Rows[0]["adjuntar"]);
            restriccion.agregar = Convert.ToBoolean(dt.Rows[0]["agregar"]);
            restriccion.editar = Convert.ToBoolean(dt.Rows[0]["editar"]);
            restriccion.borrar = Convert.ToBoolean(dt.Rows[0]["borrar"]);
            restriccion.consultar = Convert.ToBoolean(dt.Rows[0]["consultar"]);
            restriccion.reporte = Convert.ToBoolean(dt.Rows[0]["reporte"]);
            restriccion.copiar = Convert.ToBoolean(dt.Rows[0]["copiar"]);
            restriccion.calcular = Convert.ToBoolean(dt.Rows[0]["calcular"]);
            restriccion.autorizar = Convert.ToBoolean(dt.Rows[0]["autorizar"]);
            restriccion.cancelar = Convert.ToBoolean(dt.Rows[0]["cancelar"]);
            if (Convert.ToBoolean(dt.Rows[0]["todo"]))
            {
                restriccion.adjuntar = true;
                restriccion.agregar = true;
                restriccion.editar = true;
                restriccion.borrar = true;
                restriccion.consultar = true;
                restriccion.reporte = true;
                restriccion.copiar = true;
                restriccion.calcular = true;
                restriccion.autorizar = true;
                restriccion.cancelar = true;
                restriccion.todo = true;

            }

            return restriccion;
        }

        /// <summary>
        /// Reuses this instance: id_rol takes the source role and id_modulo carries the destination
        /// role, overwriting both fields. Any exception, including one from a missing connection,
        /// gives false, and its message is dropped.
        /// </summary>
        public bool copiaRol(Int16 RolFuente, Int16 rolDestino)
        {
            try
            {
                id_rol = RolFuente;
                id_modulo = rolDestino;
                myMetod = TareasComunes.getClassMetod(myClass);
                parametrosMySQL();
                myConn.definirComando(myClass, myMetod, myParameterSP);
                myConn.ejecutarComando();
                return true;
            }
            catch (Exception)
            {
                return false;
            }

        }

        public DataTable consultarModulo()
        {
            myMetod = TareasComunes.getClassMetod(myClass);
            parametrosMySQL();
            myConn.definirComando(myClass, myMetod, myParameterSP);
            return myConn.llenarTabla();
        }


        /// <summary>
        /// Supplies the connection for objects built with the parameterless constructor, and can
        /// also replace the connection of an existing object.
        /// </summary>
        public void asignarConexion(ConnectDB _MiConexion)
        {
            myConn = _MiConexion;
        }

        /// <summary>
        /// The constructors make myParameterSP a SortedDictionary, so keys are enumerated in sorted
        /// order rather than in this order. Clear keeps repeated calls from adding a key twice.
        /// </summary>
        private void parametrosMySQL()
        {
            myParameterSP.Clear();
            myParameterSP.Add("@p_id_restriccion",id_restriccion);
            myParameterSP.Add("@p_id_rol",id_rol);
            myParameterSP.Add("@p_id_modulo",id_modulo);
            myParameterSP.Add("@p_agregar",agregar);
            myParameterSP.Add("@p_editar",editar);
            myParameterSP.Add("@p_borrar",borrar);
            myParameterSP.Add("@p_consultar",consultar);
            myParameterSP.Add("@p_reporte",reporte);
            myParameterSP.Add("@p_adjuntar",adjuntar);
            myParameterSP.Add("@p_copiar",copiar);
            myParameterSP.Add("@p_calcular",calcular);
            myParameterSP.Add("@p_autorizar",autorizar);
            myParameterSP.Add("@p_cancelar",cancelar);
            myParameterSP.Add("@p_todo",todo);

        }
    }
}
