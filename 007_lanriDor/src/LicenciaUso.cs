/*
 * Offers two static checks of whether a host name resolves, and a static method that builds an
 * activation request string and sends it by email. sendActivationCodeA24 joins the padded RFC, a
 * value derived from motherboard data and a hex-encoded user count. It mails the result and
 * returns that string only if the send succeeds.
 */
using System;
using System.Windows.Forms;
using System.Net;
using System.Net.Mail;
using System.Net.NetworkInformation;
using System.Resources;
using lanriDor_Tools2._0;
using System.Security.Cryptography;

namespace lanriDor
{
    public class LicenciaUso
    {
        /// <summary>
        /// Returns true when the DNS lookup of a fixed public host name completes, and false on any
        /// exception. It tests name resolution only, not whether a connection to the host would
        /// succeed.
        /// </summary>
        public static bool AccesoInternet()
        {
            try
            {
                System.Net.IPHostEntry i = System.Net.Dns.GetHostEntry("www.google.com");
                return true;
            }
            catch (Exception ex)
            {
                return false;
            }
        }

        /// <summary>
        /// Runs the same check against the caller's host name; a null miSitio makes GetHostEntry
        /// throw, which is caught and gives false.
        /// </summary>
        public static bool AccesoInternet(string miSitio)
        {
            try
            {
                System.Net.IPHostEntry i = System.Net.Dns.GetHostEntry(miSitio);
                return true;
            }
            catch (Exception ex)
            {
                return false;
            }
        }

        public static string sendActivationCodeA24(string RFC, string RazonSocial, string Usuario, string correoElectronico, int MaxUser, int TipoLicencia)
        {
            int Generador = 1394;

            // The user count is offset by Generador before it is encoded; for example, MaxUser 5
            // becomes 1399, which ToString("X") renders as 577.
            MaxUser = MaxUser + Generador;

            // The RFC is left-padded with this dot to 18 characters, so a 12-character RFC gets
            // six leading dots. A longer RFC is not cut, and a null RFC throws
            // NullReferenceException.
            char miCaracterSpace = '.';
         
            /***GENERAMOS EL REQUESTO A GENERAR PARA LICENCIA LIBRE */
            string RFCPags = RFC.PadLeft(18, miCaracterSpace);
            string HID = CommonTask.convertirSHA1(MotherboardInfo.SerialNumber + MotherboardInfo.Product + MotherboardInfo.Version);

            string Codeador1 = MaxUser.ToString("X");
            string Hasher = "<ACTIVATION_HASHER>";

            // The request is Hasher, the padded RFC and HID run together, then a bar, Hasher
            // again, a bar and the hex count.
            string solicitudActivacion = String.Format("{0}{1}{2}|{3}|{4}", Hasher, RFCPags, HID, Hasher, Codeador1);

            /***GENERAMOS EL MENSAJE DE CORREO A ENVIAR Y LA SOLICITUD DE ACTIVACION */
            DateTime Fecha = DateTime.Now;
            string sendto = correoElectronico;
            string sender = @"licencias@vendor.example";

            MailMessage onMessage = new MailMessage(sender, sendto);

            onMessage.Subject = RFC + ", está solicitándo activar la licencia del Sistema A24...";

            // The {4} placeholder appears four times, so four line breaks separate the header line
            // from the request. RazonSocial.ToUpper throws if RazonSocial is null.
            onMessage.Body = string.Format("{0}, solicitud realizada el día: {1}, responder correo a {2}/{3}{4}{4}{4}{4}{5}",
                RazonSocial.ToUpper(), Fecha.ToLongDateString(), Usuario, correoElectronico, Environment.NewLine, solicitudActivacion);

            /***ENVIMOS LA SOLICITUD DE ACTIVACIÓN */
            // The mail server is read from the program's configuration file (appSettings SmtpHost and
            // SmtpPort); without those keys it is the vendor's server.
            SmtpClient client = new SmtpClient(System.Configuration.ConfigurationManager.AppSettings["SmtpHost"] ?? "mail.vendor.example", Convert.ToInt32(System.Configuration.ConfigurationManager.AppSettings["SmtpPort"] ?? "587"));

            client.Credentials = new NetworkCredential("<SMTP_USER>", "<SMTP_PASSWORD>");

            try
            {
                // Only the Send call is inside the try. A non-numeric SmtpPort setting or an
                // invalid recipient address throws earlier and reaches the caller, rather than
                // producing an empty result.
                client.Send(onMessage);
                return solicitudActivacion;
            }
            catch (Exception ex)
            {
                Console.WriteLine("Exception caught in sendActivationCodeA24(): {0}", ex.ToString());
                // An empty string signals failure; the exception text goes only to the console.
                return string.Empty;
            }
        }
    }
}
