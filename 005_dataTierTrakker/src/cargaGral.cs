/*
 * Loads lookup tables for other code by creating the matching data class on the shared connection
 * and returning that class's query result. It also turns a role's permissions on one module into a
 * clsRestricciones object. It keeps no state besides myConn and never closes it.
 */
using System.Data;
using ABLM.Trakker.Config;
using lanriDor;
namespace dataTierTrakker
{

    public class cargaGral : getConnectionParameter
    {
        /// <summary>
        /// Does not set myClass, since this class issues no commands of its own.
        /// </summary>
        public cargaGral(ConnectDB Conexion)
        {
            this.myConn = Conexion;
        }

        public DataTable cargarRoles()
        {
            Rol MiRol = new Rol(this.myConn);
            return MiRol.Consultar();
        }

        /// <summary>
        /// Hands excludeRol to the Rol constructor before ConsultaExcluida runs.
        /// </summary>
        public DataTable cargarRoles(short excludeRol)
        {
            Rol MiRol = new Rol(excludeRol, this.myConn);
            return MiRol.ConsultaExcluida();
        }

        public DataTable consultaTerminoVenta()
        {
            Incoterms MiIncoterms = new Incoterms(this.myConn);
            return MiIncoterms.consultar();
        }

        public DataTable cargarModulos()
        {
            Restricciones MiRestricciones = new Restricciones(this.myConn);
            return MiRestricciones.consultarModulo();
        }

        public DataTable cargarCommodity()
        {
            Commodity MiCommodity = new Commodity(this.myConn);
            return MiCommodity.listarDX();
        }

        public DataTable cargarCicode()
        {
            NewTable myCiCode = new NewTable(string.Empty, this.myConn);
            return myCiCode.listarDX();
        }

        public DataTable cargarUnitMeasure()
        {
            UnitMeasure MyUM = new UnitMeasure(this.myConn);
            return MyUM.listarDX();
        }

        public DataTable cargarContryOrigin()
        {
            Country MyCO = new Country(this.myConn);
            return MyCO.listarDX();
        }

        /// <summary>
        /// Builds the permission set for one role and module. Each row overwrites the previous
        /// result, so only the last row counts, and with no rows the plain clsRestricciones()
        /// instance is returned. Only id_modulo and the eleven flags come from the row; the other
        /// constructor arguments are zeros or empty strings.
        /// </summary>
        public clsRestricciones obtenerRestriccionParticular(short _rol, short _modulo)
        {
            Restricciones myrestriccione = new Restricciones(this.myConn);
            myrestriccione.id_rol = _rol;
            myrestriccione.id_modulo = _modulo;

            DataTable restricciones = myrestriccione.permisoxModuloGeneral();

            clsRestricciones restriccion = new clsRestricciones();

            foreach (DataRow row in restricciones.Rows)
            {
                restriccion = new clsRestricciones(0, 0, string.Empty, System.Convert.ToUInt32(row["id_modulo"]), string.Empty, System.Convert.ToBoolean(row["agregar"]), System.Convert.ToBoolean(row["editar"]), System.Convert.ToBoolean(row["borrar"]), System.Convert.ToBoolean(row["consultar"]), System.Convert.ToBoolean(row["reporte"]), System.Convert.ToBoolean(row["adjuntar"]), System.Convert.ToBoolean(row["copiar"]), System.Convert.ToBoolean(row["calcular"]), System.Convert.ToBoolean(row["autorizar"]), System.Convert.ToBoolean(row["cancelar"]), System.Convert.ToBoolean(row["todo"]), 0);
            }

            if (restriccion.todo)
            {
                restriccion.adjuntar = true;
                restriccion.agregar = true;
                restriccion.autorizar = true;
                restriccion.borrar = true;
                restriccion.calcular = true;
                restriccion.cancelar = true;
                restriccion.consultar = true;
                restriccion.copiar = true;
                restriccion.editar = true;
                restriccion.reporte = true;
            }


            return restriccion;
        }
    }
}
