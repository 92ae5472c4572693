using System;
using System.Configuration;
using System.Threading;
using ABLM.Trakker.Config;
using dataTierTrakker;
using MySqlConnector;

namespace Tests
{
    /// <summary>
    /// Shared by the data-tier tests: a connection as the program makes one, unique keys so that
    /// tests do not depend on each other, and plain SQL for rows no entity class writes.
    /// </summary>
    static class Db
    {
        static int next = new Random().Next(1000, 20000);

        static Db()
        {
            // The program runs from its own folder, where sinfoto.gif is shipped.
            Environment.CurrentDirectory = AppDomain.CurrentDomain.BaseDirectory;
        }

        public static ConnectDB Conn() => new ConnectDB();

        public static short Key() => (short)Interlocked.Increment(ref next);

        /// <summary>
        /// Registers a user with a fresh name and logs in, as the login form does, loading the profile.
        /// </summary>
        public static UsuarioAutentificado User(ConnectDB conn, string password, short rol = 0, bool blocked = false)
        {
            string name = "user" + Key();
            new UsuarioAutentificado(name, conn) { Password = password, Nombre = "Ana", ApellidoPaterno = "Diaz",
                ApellidoMaterno = "Ruiz", id_rol = rol, Cuenta_bloqueada = blocked }.registrarUsuario();
            var user = new UsuarioAutentificado(name, conn) { Password = password };
            user.CredencialesValidas();
            user.consultarUsuario();
            return user;
        }

        /// <summary>
        /// Inserts a row with plain SQL and gives its new key.
        /// </summary>
        public static long Insert(string sql, params object[] values) => Convert.ToInt64(Sql(sql + "; SELECT LAST_INSERT_ID()", values));

        public static object Sql(string sql, params object[] values)
        {
            using (var conn = new MySqlConnection(ConfigurationManager.ConnectionStrings["trakker"].ConnectionString))
            using (var cmd = new MySqlCommand(sql, conn))
            {
                for (int i = 0; i < values.Length; i++)
                    cmd.Parameters.AddWithValue("@" + i, values[i]);
                conn.Open();
                return cmd.ExecuteScalar();
            }
        }
    }
}
