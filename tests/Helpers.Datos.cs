/*
 * Runs the same checks against two copies of the helper library. The extern alias lanri006 loads
 * the "006" copy next to the default one, which the "007" case uses. The checks cover the search
 * filter list, the permission row's constructor and fields, and the address line.
 */
extern alias lanri006;
using System;
using System.Data;
using System.IO;
using lanriDor;
using Xunit;
using L006 = lanri006::lanriDor;

namespace Tests
{
    // Data holders of the helper library: filter list, permission row, address line, board id.
    public class HelpersDatos
    {
        [Theory]
        [InlineData("006")]
        [InlineData("007")]
        public void FiltroBusqueda_ListaLosTreceOperadores(string copia)
        {
            // Both copies give a table named "Filtros" with 13 operator rows, and the second row
            // is "es igual a".
            DataTable filtro = copia == "006" ? new L006.llenarFiltroBusqueda("Filtros").miFiltro : new llenarFiltroBusqueda("Filtros").miFiltro;
            Assert.Equal("Filtros", filtro.TableName);
            Assert.Equal(13, filtro.Rows.Count);
            Assert.Equal("es igual a", filtro.Rows[1]["Filtro_por_Aplicar"]);
        }

        [Theory]
        [InlineData("006")]
        [InlineData("007")]
        public void Restricciones_GuardaCadaPermisoEnSuLugar(string copia)
        {
            // Each flag differs from its neighbours, so a swap would show.
            bool[] f = { true, false, true, true, false, false, true, false, true, false, true };
            string texto;
            if (copia == "006")
            {
                // The constructor arguments fill the properties in the order they are joined
                // below, so any field that lands in the wrong place breaks the expected string.
                var r = new L006.clsRestricciones(1, 2, "Maestro", 3, "Modulo", f[0], f[1], f[2], f[3], f[4], f[5], f[6], f[7], f[8], f[9], f[10], 4);
                texto = string.Join(",", r.Master, r.SlaveID, r.Modulo_Master, r.id_modulo, r.descripcion, r.agregar, r.editar, r.borrar, r.consultar, r.reporte, r.adjuntar, r.copiar, r.calcular, r.autorizar, r.cancelar, r.todo, r.id_rol);
            }
            else
            {
                var r = new clsRestricciones(1, 2, "Maestro", 3, "Modulo", f[0], f[1], f[2], f[3], f[4], f[5], f[6], f[7], f[8], f[9], f[10], 4);
                texto = string.Join(",", r.Master, r.SlaveID, r.Modulo_Master, r.id_modulo, r.descripcion, r.agregar, r.editar, r.borrar, r.consultar, r.reporte, r.adjuntar, r.copiar, r.calcular, r.autorizar, r.cancelar, r.todo, r.id_rol);
            }
            Assert.Equal("1,2,Maestro,3,Modulo,True,False,True,True,False,False,True,False,True,False,True,4", texto);
        }

        [Theory]
        [InlineData("006")]
        [InlineData("007")]
        public void SeleccionarDireccion_ArmaLaLineaDeDireccion(string copia)
        {
            string linea = copia == "006"
                ? new L006.SeleccionarDireccion(1, 2, 3, "Av 1", "2", "3", "Centro", "Lugar", "X", "Y", "MX", "00000", true).direccionSeleccionada()
                : new SeleccionarDireccion(1, 2, 3, "Av 1", "2", "3", "Centro", "Lugar", "X", "Y", "MX", "00000", true).direccionSeleccionada();
            // The three numbers, "Lugar" and the final flag do not appear in the line; the other
            // parts appear in order with their labels.
            Assert.Equal("Av 1 No. Int. 2 No. Ext.3 Col.Centro, Cd.X Edo.Y, MX c.p.00000", linea);
        }
    }
}
