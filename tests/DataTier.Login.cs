using System;
using System.IO;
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
            Db.Sql("INSERT INTO roles (id_rol, descripcion) VALUES (@0, 'Auditor')", rol);
            string name = Db.User(conn, "secret", rol).Usuario;

            var user = new UsuarioAutentificado(name, conn) { Password = "secret" };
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
        [InlineData("secret", true, true, true)]
        public void Login_refuses_wrong_password_and_flags_blocked_account(string given, bool blocked, bool valid, bool flagged)
        {
            var conn = Db.Conn();
            string name = Db.User(conn, "secret", blocked: blocked).Usuario;
            var user = new UsuarioAutentificado(name, conn) { Password = given };
            Assert.Equal(valid, user.CredencialesValidas());
            Assert.Equal(flagged, user.Cuenta_bloqueada);
        }

        [Fact]
        public void Password_change_refuses_mismatch_and_last_five_then_stores_new()
        {
            var conn = Db.Conn();
            var user = Db.User(conn, "p0");
            Assert.False(user.cambiarCredenciales("n1", "n2"));
            Assert.False(user.cambiarCredenciales("p0", "p0"));
            for (int i = 1; i <= 6; i++)
            {
                Assert.True(user.cambiarCredenciales("p" + i, "p" + i));
                user.consultarUsuario();
                Assert.False(user.cambiarCredenciales("p" + i, "p" + i));
            }
            Assert.Equal(new[] { "p2", "p3", "p4", "p5", "p6" },
                new[] { user.Password1, user.Password2, user.Password3, user.Password4, user.Password5 });
            Assert.True(new UsuarioAutentificado(user.Usuario, conn) { Password = "p6" }.CredencialesValidas());
            Assert.False(new UsuarioAutentificado(user.Usuario, conn) { Password = "p0" }.CredencialesValidas());
            Assert.True(user.cambiarCredenciales("p1", "p1"));
        }

        [Fact]
        public void Photo_change_listing_and_delete()
        {
            var conn = Db.Conn();
            var user = Db.User(conn, "x");
            string file = Path.Combine(Path.GetTempPath(), "photo" + user.Usuario + ".bin");
            File.WriteAllBytes(file, new byte[] { 1, 2, 3 });
            user.cambiarFotoPerfil(new Uri(file).AbsoluteUri);
            user.consultarUsuario();
            Assert.Equal(new byte[] { 1, 2, 3 }, user.Foto);
            Assert.Single(user.listarDX().Select("Usuario = '" + user.Usuario + "'"));

            user.eliminarUsuario();
            Assert.Empty(user.listarDX().Select("Usuario = '" + user.Usuario + "'"));
            Assert.False(new UsuarioAutentificado(user.Usuario, conn) { Password = "x" }.CredencialesValidas());
        }
    }
}
