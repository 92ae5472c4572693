/*
 * Tests role permissions per module: it saves a restriction, reads it back through cargaGral and
 * through Restricciones, copies a role to another, lists a user's allowed modules, and deletes.
 * Role and module ids come from Db.Key, and the role and module rows are inserted with plain SQL
 * where a test needs them to appear in the lists.
 */
using dataTierTrakker;
using lanriDor;
using Xunit;

namespace Tests
{
    public class DataTierRoles
    {
        [Theory]
        [InlineData(false, true, false)]
        [InlineData(true, true, true)]
        public void Role_permission_on_module_with_todo_setting_every_flag(bool todo, bool consultar, bool editar)
        {
            var conn = Db.Conn();
            short rol = Db.Key(), modulo = Db.Key();
            new Restricciones(rol, modulo, conn, null) { consultar = true, todo = todo }.registrarRestriccion();

            // Both readers of the same stored row must report the same flags.
            clsRestricciones general = new cargaGral(conn).obtenerRestriccionParticular(rol, modulo);
            clsRestricciones particular = new Restricciones(rol, modulo, conn, new clsRestricciones()).permisoxModulo();
            foreach (clsRestricciones r in new[] { general, particular })
            {
                Assert.Equal((consultar, editar), (r.consultar, r.editar));
                Assert.Equal(todo, r.agregar && r.borrar && r.reporte && r.adjuntar && r.copiar && r.calcular
                    && r.autorizar && r.cancelar);
            }
        }

        [Fact]
        public void Roles_modules_copy_access_and_delete()
        {
            var conn = Db.Conn();
            short source = Db.Key(), target = Db.Key(), modulo = Db.Key();
            Db.Sql("INSERT INTO roles (id_rol, descripcion) VALUES (@0, 'Source'), (@1, 'Target')", source, target);
            Db.Sql("INSERT INTO modulos (id_modulo, modulo) VALUES (@0, 'Items')", modulo);
            var carga = new cargaGral(conn);
            Assert.Single(carga.cargarRoles().Select("id_rol = " + source));
            // When cargarRoles is given a role id, that role is left out of the list.
            Assert.Empty(carga.cargarRoles(source).Select("id_rol = " + source));
            Assert.Single(carga.cargarModulos().Select("id_modulo = " + modulo));

            new Restricciones(source, modulo, conn, null) { editar = true }.registrarRestriccion();
            // copiaRol returns true, and the target role then has the source's editar permission
            // on the module.
            Assert.True(new Restricciones(conn).copiaRol(source, target));
            Assert.True(carga.obtenerRestriccionParticular(target, modulo).editar);
            Assert.Single(new Restricciones(target, conn).Consultar().Rows);
            Assert.Single(new Restricciones(conn).listarDX().Select("id_rol = " + target));
            // A user with the target role gets the copied module by its name in AccesoPermitido.
            var user = Db.User(conn, "x", target);
            Assert.Equal("Items", user.AccesoPermitido().Rows[0]["modulo"]);

            new Restricciones(source, modulo, conn, null).Eliminar();
            // After Eliminar, the general query has no rows and the particular reader returns
            // editar false instead of failing.
            Assert.Empty(new Restricciones(source, modulo, conn, null).permisoxModuloGeneral().Rows);
            Assert.False(carga.obtenerRestriccionParticular(source, modulo).editar);
        }
    }
}
