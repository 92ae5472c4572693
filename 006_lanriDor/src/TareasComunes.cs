/*
 * Collects static helpers that share no state. They cover reflection names, a time-of-day
 * greeting, SHA-1 hashing, image and byte conversions, an HTTP download, binding DevExpress
 * editors to DataTables, stripping comparison operators from search text, and starting or killing
 * an external BarraEstado process. Each helper works only on its arguments, the clock, the file
 * system or the process list.
 */
using System;
using System.Linq;
using System.Text;
using System.IO;
using System.Drawing;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;
using System.Windows.Forms;
using System.Data;

namespace lanriDor
{
    public class TareasComunes
    {
        public static string getClassName(System.Object obj)
        {
            return obj.GetType().Name;
        }

        /// <summary>
        /// Takes a fresh stack trace and returns the name of frame 1, which is the method that
        /// called getClassMetod; frame 0 would be getClassMetod itself.
        /// </summary>
        public static string getClassMetod(System.Object objMetod)
        {
            System.Diagnostics.StackTrace StackTraceName = new System.Diagnostics.StackTrace();


            System.Diagnostics.StackFrame miSalida = StackTraceName.GetFrame(1);
            System.Reflection.MethodBase MetodoActual = miSalida.GetMethod();

          
            return MetodoActual.Name;
        }

        /// <summary>
        /// Picks the phrase by the local hour: 0 to 11 gives morning, 12 to 16 afternoon, 17 to 19
        /// evening and 20 to 23 night. At 16:59 the hour is 16, so the afternoon text is returned.
        /// </summary>
        public static string greetings()
        {

            string greetings = string.Empty;
            if (DateTime.Now.Hour < 12)
            {
                greetings = "good morning";
            }
            else if (DateTime.Now.Hour < 17)
            {
                greetings = "good afternoon";
            }
            else if (DateTime.Now.Hour < 20)
            {
                greetings = "good evening";
            }
            else
            {
                greetings = "ooops, good night, it is very late now";
            }

            return greetings;
        }

        /// <summary>
        /// Encodes the text as UTF-8, hashes it with SHA-1 and returns the 20-byte digest as
        /// Base64, which is always 28 characters ending in one '='. Equal input gives equal output,
        /// so a stored value is checked by hashing the candidate the same way. A null argument
        /// throws from GetBytes.
        /// </summary>
        public static string convertirSHA1(string cadena)
        {
            byte[] buffer;
            byte[] digest_bytes;
            System.Security.Cryptography.SHA1Managed sha1 =
                     new System.Security.Cryptography.SHA1Managed();

            System.Text.UTF8Encoding encoding = new System.Text.UTF8Encoding();

            buffer = encoding.GetBytes(cadena);
            digest_bytes = sha1.ComputeHash(buffer);
            return System.Convert.ToBase64String(digest_bytes);
        }

        public static byte[] ImagenPathtoByte(String rutaArchivo)
        {

            // A null or empty path returns null instead of throwing; a path to a file that does
            // not exist or is not an image still throws from Image.FromFile.
            if (String.IsNullOrEmpty(rutaArchivo))
                return null;

            Image img = Image.FromFile(rutaArchivo);
            byte[] byteData;

            System.IO.MemoryStream ms = new MemoryStream();
            // Saving in RawFormat keeps the file's original encoding, so a JPEG stays a JPEG. The
            // image is disposed afterwards, so the file is not left locked.
            img.Save(ms, img.RawFormat);

            byteData = ms.ToArray();
            ms.Close();
            img.Dispose();

            return byteData;
        }

        public static Byte[] ImagentoByte(Image Archivo)
        {
            MemoryStream ms;

            ms = new MemoryStream();
            // Always writes PNG whatever the image's own format, so the bytes can differ from the
            // file the image was loaded from.
            Archivo.Save(ms, System.Drawing.Imaging.ImageFormat.Png);
            return ms.ToArray();
        }

        public static System.Drawing.Image BytestoImagen(byte[] imagen)
        {
            System.IO.MemoryStream ms;

            // The stream is left open because GDI+ needs the source stream for as long as the
            // returned Image is in use.
            ms = new System.IO.MemoryStream(imagen);
            return Image.FromStream(ms);
        }

        public static byte[] downloadDataToByteArray(string url)
        {
            byte[] buffer = new byte[0];
            try
            {
                System.Net.WebRequest wreq = System.Net.WebRequest.Create(url);
                System.Net.WebResponse wresp = wreq.GetResponse();


                Stream input = wresp.GetResponseStream();
                byte[] buf = new byte[1024];
                int Tamañoindicado = (int)wresp.ContentLength;


                MemoryStream output = new MemoryStream();

                // Reads 1 KB chunks until Read returns 0, so the whole body is collected even when
                // the response reports no length.
                while (true)
                {
                    int Bytesleidos = input.Read(buf, 0, buf.Length);
                    if (Bytesleidos != 0)
                    {
                        output.Write(buf, 0, Bytesleidos);
                    }
                    else
                    {
                        break;
                    }
                }
                buffer = output.ToArray();

                input.Close();
                wresp.Close();
                output.Close();
            }
            catch (Exception)
            {
                throw;
            }

            return buffer;
        }

        /// <summary>
        /// Value becomes ValueMember and Member becomes DisplayMember, the reverse of
        /// fillchklistBoxDX, which takes the display column first. Both names are set before
        /// DataSource, so they are in place when the data is attached.
        /// </summary>
        public static void llenarLookUpEditDX(LookUpEdit miComboBtn, DataTable data, string Value, string Member)
        {
            try
            {
                miComboBtn.Properties.DisplayMember = Member;
                miComboBtn.Properties.ValueMember = Value;
                miComboBtn.Properties.DataSource = data;
            }
            catch (Exception)
            {
                throw;
            }
        }

        public static void fillchklistBoxDX(CheckedListBoxControl _chlbEdit, DataTable dataTable, string displayMember, string valueMember)
        {
            _chlbEdit.DisplayMember = displayMember;
            _chlbEdit.ValueMember = valueMember;
            _chlbEdit.DataSource = dataTable;

        }

        /// <summary>
        /// Adds one item per row from the column named commodity, which the table must contain.
        /// Existing items are kept, so calling this twice lists each value twice.
        /// </summary>
        public static void fillchkCombolistBoxDX(CheckedComboBoxEdit _chlbEdit, DataTable dataTable)
        {
            foreach (DataRow item in dataTable.Rows)
            {
                _chlbEdit.Properties.Items.Add(item["commodity"].ToString());    
            }


        }

        public static string quitarOperadores_en_Busqueda(String cadenaALimpiar)
        {

            try
            {
                // Removes '<', '>' or '!' (optionally followed by '=') when a space follows, and a
                // '>' or '<' that has a space before it. For example "<= 100" becomes "100" and "a
                // > b" becomes "ab". A null input throws inside Regex.Replace and is returned as
                // an empty string.
                return System.Text.RegularExpressions.Regex.Replace(cadenaALimpiar, "(\\<=? |\\>=? |\\!=? | \\> | \\<)", String.Empty);
            }
            catch (Exception)
            {
                return String.Empty;
            }
        }

        public static void systemBusy(short Accion, String Mensaje)
        {
            // Accion 1 starts BarraEstado.exe from the application folder, passing the trimmed
            // message as its argument when one is given. Accion 2 kills a running process with
            // that name. Any other value does nothing.
            if (Accion == 1)        // Activa 
            {

                if (String.IsNullOrEmpty(Mensaje))
                    System.Diagnostics.Process.Start(Application.StartupPath + @"\BarraEstado.exe");
                else
                    System.Diagnostics.Process.Start(Application.StartupPath + @"\BarraEstado.exe", Mensaje.Trim());
            }

            if (Accion == 2)
            {
                try
                {
                    System.Diagnostics.Process[] Proceso = System.Diagnostics.Process.GetProcessesByName("BarraEstado");
                    // Only the first match is killed; if none is running, the array is empty, the
                    // index throws, and the final catch discards the exception.
                    Proceso[0].Kill();
                }
                catch (InvalidOperationException)
                {
                    System.Console.WriteLine("The process has already exited.");
                }
                catch (Exception)
                {


                }

            }
        }
    }
}
