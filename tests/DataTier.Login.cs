/*
 * Tests user authentication and the per-user data around it: the password check, profile and role,
 * the bitacora activity log by module and date range, password changes against a history of five,
 * profile photo change, listing and deletion. Db.User creates a user with a given password and
 * optional role or blocked flag. Log seeds bitacora entries on both sides of a date range for the
 * two log tests.
 */
using System;
using System.Data;
using System.IO;
using System.Linq;
using dataTierTrakker;
using Xunit;

namespace Tests
{
    public class DataTierLogin
    {
        [Fact]
        public void Login_with_right_password_gives_profile_and_role()
        {
            var conn = Db.Conn();
            short rol = Db.Key();
            // The role row is inserted directly so the user can be assigned a role with a known
            // description.
            Db.Sql("INSERT INTO roles (id_rol, descripcion) VALUES (@0, 'Auditor')", rol);
            string name = Db.User(conn, "secret", rol).Usuario;

            var user = new UsuarioAutentificado(name, conn) { Password = "secret" };
            // CredencialesValidas also fills id_usuario and Cuenta_bloqueada; consultarUsuario
            // then loads the profile that the name, role and photo checks read.
            Assert.True(user.CredencialesValidas());
            Assert.True(user.id_usuario > 0);
            Assert.False(user.Cuenta_bloqueada);
            user.consultarUsuario();
            Assert.Equal("Ana Diaz Ruiz", user.NombreCompleto());
            Assert.Equal("Auditor", user.RolAsignado());
            Assert.NotEmpty(user.Foto);
        }

        [Theory]
        [InlineData("wrong", false, false, false)]
        [InlineData("SECRET", false, false, false)]
        [InlineData("secret", true, true, true)]
        public void Login_refuses_wrong_password_and_flags_blocked_account(string given, bool blocked, bool valid, bool flagged)
        {
            var conn = Db.Conn();
            string name = Db.User(conn, "secret", blocked: blocked).Usuario;
            var user = new UsuarioAutentificado(name, conn) { Password = given };
            Assert.Equal(valid, user.CredencialesValidas());
            Assert.Equal(flagged, user.Cuenta_bloqueada);
        }

        // The log of module m: three entries inside 2026-03-01..2026-03-05 (one at the last minute), one just
        // before, one just after, and one of another module.
        static (UsuarioAutentificado, UsuarioAutentificado, short) Log()
        {
            var conn = Db.Conn();
            var ana = Db.User(conn, "x");
            var ben = Db.User(conn, "x");
            short m = Db.Key();
            // Entries go in out of date order, so the oldest-first result below depends on the
            // query's sort rather than insertion order.
            foreach (var (user, module, date, what) in new[] {
                (ben, m, "2026-03-05 23:59:00", "cambio"), (ana, m, "2026-03-01 00:00:00", "alta"),
                (ben, m, "2026-03-03 00:00:00", "consulta"), (ana, m, "2026-02-28 23:59:59", "antes"),
                (ben, m, "2026-03-06 00:00:00", "despues"),
                (ana, (short)(m + 5000), "2026-03-02 10:00:00", "otro modulo") })
                Db.Sql("INSERT INTO bitacora (id_usuario, id_modulo, fecha, accion) VALUES (@0, @1, @2, @3)",
                    user.id_usuario, module, date, what);
            return (ana, ben, m);
        }

        [Fact]
        public void Log_of_a_module_lists_the_entries_between_two_dates_oldest_first()
        {
            var (ana, ben, m) = Log();
            // An end date of "2026-03-05" includes the 23:59 entry of that day, while 2026-02-28
            // 23:59:59 and 2026-03-06 00:00 fall outside, and the other module's entry is left
            // out.
            DataTable log = new UsuarioAutentificado(Db.Conn()).consultarBitacora(m, "2026-03-01", "2026-03-05");
            Assert.Equal(new[] { (ana.Usuario, "alta"), (ben.Usuario, "consulta"), (ben.Usuario, "cambio") },
                log.Rows.Cast<DataRow>().Select(r => ((string)r["Usuario"], (string)r["accion"])));
        }

        [Fact]
        public void Performance_counts_each_users_entries_of_the_module_between_two_dates()
        {
            var (ana, ben, m) = Log();
            // Within the range the first user has one entry ("alta") and the second has two
            // ("consulta" and "cambio"); Convert.ToInt64 accepts whatever numeric type the count
            // column has.
            DataTable counts = new UsuarioAutentificado(Db.Conn()).performance(m, "2026-03-01", "2026-03-05");
            Assert.Equal(new[] { (ana.Usuario, 1L), (ben.Usuario, 2L) },
                counts.Rows.Cast<DataRow>().Select(r => ((string)r["Usuario"], Convert.ToInt64(r["entradas"]))));
        }

        [Fact]
        public void Password_change_refuses_mismatch_and_last_five_then_stores_new()
        {
            var conn = Db.Conn();
            var user = Db.User(conn, "p0");
            // The change is refused when the new password and its confirmation differ, and also
            // when it repeats the current password.
            Assert.False(user.cambiarCredenciales("n1", "n2"));
            Assert.False(user.cambiarCredenciales("p0", "p0"));
            for (int i = 1; i <= 6; i++)
            {
                // Each round accepts a new password; consultarUsuario then reloads the stored
                // history, and repeating the same password is refused.
                Assert.True(user.cambiarCredenciales("p" + i, "p" + i));
                user.consultarUsuario();
                Assert.False(user.cambiarCredenciales("p" + i, "p" + i));
            }
            // After six changes the five history slots hold p2..p6: p1 was pushed out by the sixth
            // change.
            Assert.Equal(new[] { "p2", "p3", "p4", "p5", "p6" },
                new[] { user.Password1, user.Password2, user.Password3, user.Password4, user.Password5 });
            Assert.True(new UsuarioAutentificado(user.Usuario, conn) { Password = "p6" }.CredencialesValidas());
            // The original password stops working once it has been replaced.
            Assert.False(new UsuarioAutentificado(user.Usuario, conn) { Password = "p0" }.CredencialesValidas());
            // p1 is no longer among the last five, so reusing it is accepted.
            Assert.True(user.cambiarCredenciales("p1", "p1"));
        }

        [Fact]
        public void Photo_change_listing_and_delete()
        {
            var conn = Db.Conn();
            var user = Db.User(conn, "x");
            string file = Path.Combine(Path.GetTempPath(), "photo" + user.Usuario + ".bin");
            File.WriteAllBytes(file, new byte[] { 1, 2, 3 });
            // The photo is passed as a file URI string; the three bytes read back show that the
            // file's content is stored.
            user.cambiarFotoPerfil(new Uri(file).AbsoluteUri);
            user.consultarUsuario();
            Assert.Equal(new byte[] { 1, 2, 3 }, user.Foto);
            Assert.Single(user.listarDX().Select("Usuario = '" + user.Usuario + "'"));

            user.eliminarUsuario();
            Assert.Empty(user.listarDX().Select("Usuario = '" + user.Usuario + "'"));
            // A deleted user can no longer log in.
            Assert.False(new UsuarioAutentificado(user.Usuario, conn) { Password = "x" }.CredencialesValidas());
        }
    }
}
