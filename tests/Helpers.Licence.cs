/*
 * Tests the licence activation request. One test starts a loopback SMTP server, calls
 * sendActivationCodeA24, and checks both the returned request string and the mail the server
 * received. Another test calls it with no server running and expects an empty string. A theory
 * checks AccesoInternet against one host that resolves and one that cannot.
 */
using System;
using System.Linq;
using System.IO;
using System.Text;
using lanriDor;
using MimeKit;
using netDumbster.smtp;
using Xunit;

namespace Tests
{
    // Licence activation request by e-mail: the mail server is the one tests/App.config names
    // (SmtpHost/SmtpPort, a server on loopback started here).
    [Collection("Helpers.Licence")]
    public class HelpersLicence
    {
        /// <summary>
        /// Must equal the configured SmtpPort, or the mail never reaches this server and the
        /// Single() below fails.
        /// </summary>
        const int Puerto = 25251;

        [Fact]
        public void sendActivationCodeA24_mails_the_request_and_returns_it()
        {
            // Disposing stops the server, which frees the port once the test ends.
            using (SimpleSmtpServer servidor = SimpleSmtpServer.Start(Puerto))
            {
                string solicitud = LicenciaUso.sendActivationCodeA24("XAXX010101000", "Aceros del Norte", "jperez", "jperez@example.com", 6, 1);

                // Hasher, RFC padded to 18 with dots, the hardware id, "|Hasher|" and the offset count in hex.
                Assert.Matches("^<ACTIVATION_HASHER>\\.{5}XAXX010101000.{28}\\|<ACTIVATION_HASHER>\\|578$", solicitud);
                SmtpMessage correo = servidor.ReceivedEmail.Single();
                Assert.Equal("licencias@vendor.example", correo.FromAddress.ToString());
                Assert.Equal("jperez@example.com", correo.ToAddresses.Single().ToString());
                // Parsing the raw data decodes the encoded subject and body, so the accented
                // Spanish text can be compared as plain strings.
                MimeMessage recibido = MimeMessage.Load(new MemoryStream(Encoding.UTF8.GetBytes(correo.Data)));
                Assert.StartsWith("XAXX010101000, está solicitándo activar la licencia del ", recibido.Subject);
                // Line endings are normalised so the EndsWith check holds whichever ending the
                // mail uses.
                string cuerpo = recibido.TextBody.Replace("\r\n", "\n");
                Assert.StartsWith("ACEROS DEL NORTE, solicitud realizada el día: ", cuerpo);
                // The body ends with the requesting user and address, blank lines, and then the
                // request itself, so the returned string is exactly what was mailed.
                Assert.EndsWith(", responder correo a jperez/jperez@example.com\n\n\n\n" + solicitud, cuerpo);
            }
        }

        [Fact]
        public void sendActivationCodeA24_without_a_mail_server_returns_empty()
        {
            Assert.Equal("", LicenciaUso.sendActivationCodeA24("XAXX010101000", "Aceros del Norte", "jperez", "jperez@example.com", 6, 1));
            // RFC and name are read before sending: null throws.
            Assert.Throws<NullReferenceException>(() => LicenciaUso.sendActivationCodeA24(null, "Aceros", "u", "u@example.com", 1, 1));
        }

        [Theory]
        [InlineData("localhost", true)]
        [InlineData("no-such-host.invalid", false)]
        public void AccesoInternet_resolves_the_host(string sitio, bool esperado)
        {
            // Names under .invalid never resolve, while localhost always does.
            Assert.Equal(esperado, LicenciaUso.AccesoInternet(sitio));
        }
    }
}
