/*
 * Static helpers for DevExpress WinForms screens. They export a grid to an .xlsx file with a logo
 * banner, and clear, lock or unlock editors by walking a control tree recursively. They fill
 * lookup and checked-list editors from a DataTable and convert images to and from PNG bytes. They
 * also hash text, download bytes and spell a money amount out in Spanish words. The export and any
 * other long task bracket their work with systemBusy(1, ...) and systemBusy(2, ...), which start
 * and stop a separate busy-indicator process.
 */
using DevExpress.Export;
using DevExpress.Export.Xl;
using DevExpress.Printing.ExportHelpers;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraPrinting;
using System;
using System.Data;
using System.IO;
using System.Diagnostics;
using System.Drawing;
using System.Reflection;
using System.Text;
using System.Linq;
using System.Security.Cryptography;
using System.Windows.Forms;

namespace lanriDor
{
    /// <summary>
    /// Every member is static and the class keeps no fields, so calls share no state apart from the
    /// process-wide export setting changed in exportGridtoXLSx.
    /// </summary>
    public class CommonTask
    {
        /// <summary>
        /// Header callback for the xlsx export: it adds an empty row, a 48x48 logo, a bold text row
        /// and a blank row. Image.FromFile runs on every export and throws if the logo is absent
        /// from the startup folder.
        /// </summary>
        private static void options_CustomizeSheetHeader(ContextEventArgs e)
        {
            Image img = Image.FromFile(Path.Combine(Application.StartupPath, "pymaLogoSys48.png"));
            CellObject cell = new CellObject();
            cell.Value = "Este documento ha sido generado desde SAI System, powered by zenlaZa DEV";
            XlFormattingObject formatting = new XlFormattingObject
            {
                Font = new XlCellFont() { Bold = true, Size = 10, Name = "Segoe UI" },
                Alignment = new XlCellAlignment() { HorizontalAlignment = XlHorizontalAlignment.Left, VerticalAlignment = XlVerticalAlignment.Center }
            };
            cell.Formatting = formatting;
            // The empty two-cell row comes before the image and the text.
            e.ExportContext.AddRow(new Object[] { "", "" });
            Size size = new Size(48, 48);
            e.ExportContext.InsertImage(img, size);
            e.ExportContext.AddRow(new CellObject[] { cell });
            e.ExportContext.AddRow();
            // Merges a one-row range spanning positions 1 through 5 so the banner text has room
            // across several columns.
            e.ExportContext.MergeCells(new XlCellRange(new XlCellPosition(1, 1), new XlCellPosition(5, 1)));
        }

        /// <summary>
        /// Writes the grid's main view to path\resultFile.xlsx, adding ".xlsx" itself, so
        /// resultFile must have no extension. It then offers to open the file.
        /// </summary>
        public static void exportGridtoXLSx(DevExpress.XtraGrid.GridControl myGrid, string path, string resultFile)
        {
            // Starts the external busy indicator. Both the failure path and the success path below
            // stop it with systemBusy(2, "").
            systemBusy(1, "Sistema ocupado,  Exportando información a Excel, por favor espere un momento...");
            // DefaultExportType is a static setting, so the data-aware mode stays in effect for
            // every later export in the process.
            DevExpress.Export.ExportSettings.DefaultExportType = ExportType.DataAware;
            XlsxExportOptionsEx options = new XlsxExportOptionsEx();
            // Hooks the callback that draws the logo and text above the exported data.
            options.CustomizeSheetHeader += options_CustomizeSheetHeader;
            GridView view = myGrid.MainView as GridView;
            view.OptionsPrint.PrintHorzLines = false;
            view.OptionsPrint.PrintVertLines = false;
            if (view != null)
            {
                // Detail rows of master-detail views are expanded so they appear in the file.
                view.OptionsPrint.ExpandAllDetails = true;
                try
                {
                    options.ShowGridLines = false;
                    view.ExportToXlsx(String.Format(@"{0}\{1}.xlsx", path, resultFile), options);
                }
                catch (Exception ex)
                {
                    // Closes the indicator before rethrowing; otherwise it would stay on screen.
                    // The original exception is kept as InnerException.
                    systemBusy(2, "");
                    throw new Exception("Archivo que esta generando está en uso, verifique e intente de nuevo", ex);
                }
            }
            systemBusy(2, "");
            // Process.Start on the file path opens it in whatever application is associated with
            // .xlsx.
            if (XtraMessageBox.Show("Archivo fue creado exitosamente!" + Environment.NewLine + "¿Desea abrirlo en este momento?", "Sys Acero 1.0", MessageBoxButtons.YesNo, MessageBoxIcon.Asterisk) == DialogResult.Yes) Process.Start(String.Format(@"{0}\{1}.xlsx", path, resultFile));


        }


        /// <summary>
        /// Appends a random number to key. Four random bytes form a uint, and modulo 100000000
        /// keeps 0 to 99,999,999. D6 pads to at least six digits: code 42 gives key + "000042",
        /// while 12345678 gives key + "12345678", so the suffix is 6 to 8 digits long.
        /// </summary>
        public static string unikeID( string key )
        {
            var rnd = System.Security.Cryptography.RNGCryptoServiceProvider.Create();
            var bytes = new byte[4];
            rnd.GetBytes( bytes );
            var code = BitConverter.ToUInt32( bytes, 0 ) % 100000000;
            return string.Format( "{0}{1:D6}", key, code );
        }
        //Get modules
        public static void getModules(Control.ControlCollection c)
        {
            // FileMode.Create creates the file or empties it, and this happens on every call,
            // including each recursive one.
            using (new StreamWriter(new FileStream("C:\\work\\modules.txt", FileMode.Create, FileAccess.Write, FileShare.ReadWrite)))
            {
                foreach (Control ctl in c)
                {

                    // The listed editors report HasChildren because of their own inner controls,
                    // so they are excluded to avoid descending into them.
                    if (ctl.HasChildren && !(ctl is DevExpress.XtraEditors.MemoEdit || ctl is DevExpress.XtraEditors.CheckEdit || ctl is DevExpress.XtraEditors.LookUpEdit || ctl is DevExpress.XtraEditors.SpinEdit || ctl is DevExpress.XtraEditors.ToggleSwitch || ctl is DevExpress.XtraEditors.TokenEdit))
                    {
                        getModules(ctl.Controls);
                    }
                }
            }

        }
        //Limpiar

        public static void ClearControls(Control.ControlCollection c)
        {
            // Walks the tree depth-first. Any container that is not one of the listed editors is
            // searched recursively, and leaf controls get their type-specific reset.
            foreach (Control ctl in c)
            {
                // Editors are named here so they are reset as a unit rather than searched for
                // their internal child controls.
                if (ctl.HasChildren && !(ctl is TextEdit || ctl is MemoEdit || ctl is CheckEdit || ctl is LookUpEdit || ctl is SpinEdit || ctl is ToggleSwitch || ctl is TokenEdit || ctl is CalcEdit))
                {
                    ClearControls(ctl.Controls);
                }
                else
                {
                    // These are independent ifs, not else-ifs. A control matching several type
                    // tests receives each matching assignment in order, and the last one wins.
                    if (ctl is TextEdit)
                    {
                        DevExpress.XtraEditors.TextEdit text = (DevExpress.XtraEditors.TextEdit)ctl;
                        text.Text = String.Empty;
                    }
                    if (ctl is MemoEdit)
                    {
                        DevExpress.XtraEditors.MemoEdit memo = (DevExpress.XtraEditors.MemoEdit)ctl;
                        memo.EditValue = String.Empty;
                    }
                    if (ctl is CheckEdit)
                    {
                        DevExpress.XtraEditors.CheckEdit Chkedit = (DevExpress.XtraEditors.CheckEdit)ctl;
                        Chkedit.Checked = false;
                    }
                    if (ctl is LookUpEdit)
                    {
                        DevExpress.XtraEditors.LookUpEdit LLstedit = (DevExpress.XtraEditors.LookUpEdit)ctl;
                        // -1 is used as the "no selection" value, so it should not be a real key
                        // in the bound data.
                        LLstedit.EditValue = -1;
                    }
                    if (ctl is SpinEdit)
                    {
                        DevExpress.XtraEditors.SpinEdit Spedit= (DevExpress.XtraEditors.SpinEdit)ctl;
                        Spedit.EditValue = 0;
                    }
                    if(ctl is ToggleSwitch)
                    {
                        DevExpress.XtraEditors.ToggleSwitch Tgedit = (DevExpress.XtraEditors.ToggleSwitch)ctl;
                        Tgedit.IsOn = false;
                    }
                    if(ctl is TokenEdit)
                    {
                        DevExpress.XtraEditors.TokenEdit ToknEdit = (DevExpress.XtraEditors.TokenEdit)ctl;
                        ToknEdit.EditValue = String.Empty;
                    }
                    if(ctl is CalcEdit)
                    {
                        DevExpress.XtraEditors.CalcEdit Clced = (DevExpress.XtraEditors.CalcEdit)ctl;
                        Clced.EditValue = 0;
                    }
                    
                }


            }
        }
        //bloquear controles
        public static void ActionControls(Control.ControlCollection c,bool action)
        {
            // action true makes the editors editable and false makes them read-only. Controls that
            // match no type test and have no children are left unchanged.
            foreach (Control ctl in c)
            {
                // This exclusion list differs from ClearControls: it adds DateEdit,
                // CheckedListBoxControl, SimpleButton and RadioGroup, and has no CalcEdit.
                if (ctl.HasChildren && !(ctl is TextEdit || ctl is MemoEdit || ctl is CheckEdit ||
                    ctl is LookUpEdit || ctl is SpinEdit || ctl is ToggleSwitch || ctl is DateEdit || ctl is TokenEdit || ctl is CheckedListBoxControl || ctl is SimpleButton || ctl is RadioGroup))
                {
                    ActionControls(ctl.Controls,action);
                }
                else
                {
                    if (ctl is TextEdit)
                    {
                        DevExpress.XtraEditors.TextEdit text = (DevExpress.XtraEditors.TextEdit)ctl;
                        text.ReadOnly = !action;
                    }
                    if (ctl is MemoEdit)
                    {
                        DevExpress.XtraEditors.MemoEdit memo = (DevExpress.XtraEditors.MemoEdit)ctl;
                        memo.ReadOnly = !action;
                    }
                    if (ctl is CheckEdit)
                    {
                        DevExpress.XtraEditors.CheckEdit Chkedit = (DevExpress.XtraEditors.CheckEdit)ctl;
                        Chkedit.ReadOnly = !action;
                    }
                    if (ctl is LookUpEdit)
                    {
                        DevExpress.XtraEditors.LookUpEdit LLstedit = (DevExpress.XtraEditors.LookUpEdit)ctl;
                        LLstedit.ReadOnly = !action;
                    }
                    if (ctl is SpinEdit)
                    {
                        DevExpress.XtraEditors.SpinEdit Spedit = (DevExpress.XtraEditors.SpinEdit)ctl;
                        Spedit.ReadOnly = !action;
                    }
                    if (ctl is ToggleSwitch)
                    {
                        DevExpress.XtraEditors.ToggleSwitch Tgedit = (DevExpress.XtraEditors.ToggleSwitch)ctl;
                        Tgedit.ReadOnly = !action;
                    }
                    if(ctl is DateEdit)
                    {
                        DevExpress.XtraEditors.DateEdit dtedit = (DevExpress.XtraEditors.DateEdit)ctl;
                        dtedit.ReadOnly = !action;
                    }
                    if (ctl is RadioGroup)
                    {
                        DevExpress.XtraEditors.RadioGroup radio = (DevExpress.XtraEditors.RadioGroup)ctl;
                        radio.ReadOnly = !action;
                    }
                    if (ctl is TokenEdit)
                    {
                        DevExpress.XtraEditors.TokenEdit ToknEdit = (DevExpress.XtraEditors.TokenEdit)ctl;
                        ToknEdit.ReadOnly = !action;
                    }
                    if (ctl is CheckedListBoxControl)
                    {
                        DevExpress.XtraEditors.CheckedListBoxControl chkl = (DevExpress.XtraEditors.CheckedListBoxControl)ctl;
                        // These two types are toggled through Enabled, not ReadOnly, so when
                        // locked they are also greyed out and ignore input.
                        chkl.Enabled = action;
                    }
                    if (ctl is SimpleButton)
                    {
                        DevExpress.XtraEditors.SimpleButton simple = (DevExpress.XtraEditors.SimpleButton)ctl;
                        simple.Enabled = action;
                    }
                    

                }


            }
        }
        //Clase nombre metodo
        public static string getClassName(object obj)
        {
            // Returns only the runtime type's simple name, without namespace. A null obj throws
            // NullReferenceException.
            return obj.GetType().Name;
        }

        /// <summary>
        /// Builds the filter as "message|*.extension". For example, _Msg "Imágenes" and _extension
        /// "png" give "Imágenes|*.png". On Cancel the text box is left untouched.
        /// </summary>
        public static void obtenerPath(TextEdit _ruta, string _extension, string _Msg)
        {
            OpenFileDialog abrir = new OpenFileDialog();
            abrir.Filter = string.Format(@"{0}|*.{1}", _Msg, _extension);

            if (abrir.ShowDialog() == DialogResult.OK)
            {
                string pathFile = abrir.FileName;
                _ruta.Text = pathFile;
               
            }
        }

        /// <summary>
        /// Puts the chosen folder path into the text box; on Cancel the text is unchanged.
        /// </summary>
        public static void obtenerFolder(TextEdit _ruta)
        {
            FolderBrowserDialog abrir = new FolderBrowserDialog();
           
            if (abrir.ShowDialog() == DialogResult.OK)
            {
                _ruta.Text = abrir.SelectedPath;

            }
        }

        /// <summary>
        /// Returns the name of the method that called this one. Frame 0 is this method and frame 1
        /// is its caller. The argument is not read.
        /// </summary>
        public static string getClassMetod(object objMetod)
        {
            StackTrace st = new StackTrace();
            StackFrame sf = st.GetFrame(1);
            MethodBase currentMethodName = sf.GetMethod();
            return currentMethodName.Name;
        }

        /// <summary>
        /// Greeting by local hour: 0–11 morning, 12–16 afternoon, 17–19 evening, 20–23 the
        /// late-night text.
        /// </summary>
        public static string greetings()
        {
            String message = String.Empty;
            if (DateTime.Now.Hour < 12)
            {
                message =  "good morning";
            }
            else if (DateTime.Now.Hour < 17)
            {
                message =  "good afternoon";
            }
            else if (DateTime.Now.Hour < 20)
            {
                message =  "good evening";
            }
            else
            {
                message = "ooops, good night, it is very late now";
            }
            return message;
        }

        /// <summary>
        /// Same hour bands as the overload above. Only the exact, case-sensitive "SPA" gives
        /// Spanish; any other value, null included, gives English.
        /// </summary>
        public static string greetings(string language)
        {
            String message = String.Empty;
            if (DateTime.Now.Hour < 12)
            {
                message = language == "SPA" ? "buenos días" : "good morning" ;
            }
            else if (DateTime.Now.Hour < 17)
            {
                message = language == "SPA" ? "buenas tardes" : "good afternoon";
            }
            else if (DateTime.Now.Hour < 20)
            {
                message = language == "SPA" ? "buenas noches" : "good evening" ;
            }
            else
            {
                message = language == "SPA" ? "ops, buenas noches/madrugada, ya es muy tarde para trabajar" : "ooops, good night, it is very late now";
            }
            return message;
        }

        /// <summary>
        /// Hashes the UTF-8 bytes of cadena into the 20-byte SHA-1 digest and returns it as 28
        /// Base64 characters. The same input always gives the same output; a null input throws.
        /// </summary>
        public static string convertirSHA1(string cadena)
        {
            //asignamos la variable sha1, la instanciamos e inicializamos con la clase passarwordS
            byte[] buffer, result;
            SHA1Managed sha1 = new SHA1Managed();
            //Encoding
            UTF8Encoding encoding = new UTF8Encoding();
            //capturamos la encriptación en un arreglo de bytes usando sha1 y convertimos cadena a UTF8
            buffer = encoding.GetBytes(cadena);
            result = sha1.ComputeHash(buffer);
            //retornamos el arreglo, lo convertimos a base 64 string y pasamos el buffer
            return Convert.ToBase64String(result);
        }

        //Transform  image to array of bytes 

        public static byte[] ImagenPathtoByte(string rutaArchivo)
        {
            

            // A null or empty path returns null instead of throwing. A missing or non-image file
            // makes Image.FromFile throw.
            if (string.IsNullOrEmpty(rutaArchivo))
                return null;

            //Extraemos los bytes de la imagen, creando un objeto del tipo imagen
            Image Imagen = Image.FromFile(rutaArchivo);

            //Creamos una variable de apoyo del tipo byte[]
            byte[] BtArchivo;

            //Creamos un objeto MemoryStream
            MemoryStream MsArchivo = new MemoryStream();

            //Extraemos a la variable de apoyo los bytes de la imagen
            Imagen.Save(MsArchivo, System.Drawing.Imaging.ImageFormat.Png);
            // Whatever the source format, the bytes returned are a PNG encoding, because the image
            // is re-saved as PNG above.
            BtArchivo = MsArchivo.ToArray();
            Imagen.Dispose();

            //Cerramos el objeto MemoryStream
            MsArchivo.Close();
            //Retornamos la variable de apoyo BtArchivo, con los bytes de la imagen
            return BtArchivo;

        }

        //Transform  image to array of bytes 

        public static byte[] ImagentoByte(Image Archivo)
        {
            // Passing null throws here, because ToString is called on the argument.
            if (string.IsNullOrEmpty(Archivo.ToString()))
                return null;

            //Creamos un objeto MemoryStream
            MemoryStream MsArchivo = new MemoryStream();

            //Extraemos los bytes de la imagen
            Archivo.Save(MsArchivo, System.Drawing.Imaging.ImageFormat.Png);

            //Retornamos los bytes de la imagen
            return MsArchivo.ToArray();

        }

       

        

        //Transform  array to bytes as image
        public static Image BytestoImagen(byte[] imagen)
        {
            // Null or arrays of two bytes or fewer are treated as "no image" and return null, not
            // an exception.
            if (imagen == null)
            {
                return null;
            }
            else if(imagen.Length<=2)
            {
                return null;
            }
            else
            {
                // The stream is left open on purpose: GDI+ requires the source stream to stay open
                // for as long as the Image is used.
                MemoryStream ms = new MemoryStream(imagen);
                return Image.FromStream(ms);
            }
        }


        //Transform array to bytes from URL of website
        public static byte[] downloadDataToByteArray(string url)
        {
            // Reads the whole response body into memory and returns it. Errors propagate unchanged
            // to the caller.
            byte[] imageBytes = new byte[0];
            try
            {
                System.Net.WebRequest request = System.Net.WebRequest.Create(url);
                System.Net.WebResponse response = request.GetResponse();
                System.IO.Stream responseStream = response.GetResponseStream();
                Byte[] buffer = new Byte[1024];
                int length = (int)response.ContentLength;
                System.IO.MemoryStream lMemoryStream = new System.IO.MemoryStream();

                while (true)
                {
                    // Reads in 1 KB chunks until Read returns 0, so a missing or wrong
                    // Content-Length header does not matter.
                    int bytesRead = responseStream.Read(buffer, 0, buffer.Length);
                    if (bytesRead > 0)
                    {
                        lMemoryStream.Write(buffer, 0, bytesRead);
                    }
                    else
                    {
                        break;
                    }
                }
                imageBytes = lMemoryStream.ToArray();
                responseStream.Close();
                response.Close();
                lMemoryStream.Close();                
            }
            catch (Exception) { throw; }

            return imageBytes;
        }


        //llenar lookupedit
        public static void llenarLookUpEditDX(DevExpress.XtraEditors.LookUpEdit miComboBtn, DataTable data, string Value, string Member)
        {
            // Note the parameter order: Value is the key column and Member is the shown column,
            // the reverse of fillchklistBoxDX. Members are set before DataSource so binding uses
            // them at once.
            try
            {
                miComboBtn.Properties.DisplayMember = Member;
                miComboBtn.Properties.ValueMember = Value;
                miComboBtn.Properties.DataSource = data;
            }
            catch (Exception) { throw; }
        }

        /// <summary>
        /// The display column comes before the value column here, unlike llenarLookUpEditDX.
        /// </summary>
        public static void fillchklistBoxDX(DevExpress.XtraEditors.CheckedListBoxControl _chlbEdit, DataTable dataTable, string displayMember, string valueMember)
        {
            _chlbEdit.DisplayMember = displayMember;
            _chlbEdit.ValueMember = valueMember;
            _chlbEdit.DataSource = dataTable;
        }

        /// <summary>
        /// Needs a column named "commodity" in dataTable. Items are appended, so existing entries
        /// are kept and a second call adds duplicates.
        /// </summary>
        public static void fillchkCombolistBoxDX(DevExpress.XtraEditors.CheckedComboBoxEdit _chlbEdit, DataTable dataTable)
        {
            foreach (DataRow row in dataTable.Rows)
            {
                _chlbEdit.Properties.Items.Add(row["commodity"].ToString());
            }

        }



        /// <summary>
        /// Removes comparison operators typed into a search string. For example, "precio &gt;= 10"
        /// becomes "precio 10" because "&gt;= " is removed, "a &gt; b" becomes "ab" because " &gt;
        /// " is removed, and "edad &lt; 5" becomes "edad 5" because " &lt;" is removed. Any
        /// exception, such as a null input, yields an empty string.
        /// </summary>
        public static string quitarOperadores_en_Busqueda(string cadenaALimpiar)
        {
            try
            {
                return System.Text.RegularExpressions.Regex.Replace(cadenaALimpiar, @"(\<=? |\>=? |\!=? | \> | \<)", string.Empty);
            }
            catch (Exception)
            {
                return String.Empty;
            }
        }


        /// <summary>
        /// Accion 1 starts the busy-indicator executable from the startup folder, passing the
        /// trimmed message as its command line when one is given. Accion 2 kills the first process
        /// with that name. Any other value does nothing.
        /// </summary>
        public static void systemBusy(short Accion, string Mensaje)
        {
            if (Accion == 1)
            {
                if (string.IsNullOrEmpty(Mensaje))
                    Process.Start(Application.StartupPath + "\\BarraEstado.exe");
                else
                    Process.Start(Application.StartupPath + "\\BarraEstado.exe", Mensaje.Trim());
                    
            }
            else if (Accion == 2)
            {
                // When no indicator process is running, proceso[0] throws, and the empty catch
                // turns that into a no-op.
                try
                {
                    Process[] proceso = Process.GetProcessesByName("BarraEstado");
                    proceso[0].Kill();
                }
                catch (Exception) { }
            }
        }

        /// <summary>
        /// GDI+ reports an unsupported or corrupt image as OutOfMemoryException, which maps to
        /// false. Other errors, such as a missing file, still propagate.
        /// </summary>
        public static bool IsValidImage(string filename)
        {
            try
            {
                using (Image.FromFile(filename)) { }
            }
            catch (OutOfMemoryException)
            {
                return false;
            }
            return true;
        }


        /// <summary>
        /// Turns a "YYYYMMDDHHMMSS..." string into day/month/year h:m:s AM/PM with no zero padding.
        /// Hour 0 becomes 12 AM, 12 becomes 12 PM and 13 becomes 1 PM. Non-digits or a string under
        /// 14 characters throw.
        /// </summary>
        private static string ConvertToDateTime(string unconvertedTime)
        {
            string returnValue = "";

            // Format is: YYYYMMDDHHMMSS.000000+000
            int year = int.Parse(unconvertedTime.Substring(0, 4));
            int month = int.Parse(unconvertedTime.Substring(4, 2));
            int day = int.Parse(unconvertedTime.Substring(6, 2));
            int hour = int.Parse(unconvertedTime.Substring(8, 2));
            int minute = int.Parse(unconvertedTime.Substring(10, 2));
            int second = int.Parse(unconvertedTime.Substring(12, 2));
            string amPM = "AM";

            if (hour >= 12)
            {
                hour -= 12;
                amPM = "PM";
            }
            if (hour == 0)
                hour = 12;
            returnValue = day.ToString() + "/" + month.ToString() + "/" + year.ToString() + " " + hour.ToString() + ":" + minute.ToString() + ":" + second.ToString() + " " + amPM;

            return returnValue;
        }
        /// <summary>
        /// Spells an amount in Spanish capitals plus the leyenda text and cents as "NN/100". For
        /// example, 1234567.5 with "PESOS" gives "**UN MILLON DOSCIENTOS TREINTA Y CUATRO MIL
        /// QUINIENTOS SESENTA Y SIETE PESOS 50/100 ".
        /// </summary>
        public  static string importe_letra_pesos(double amount, string leyenda)
        {
            var res = new StringBuilder();

            // Sacamos anticipadamente el numero en formato string
            var strAmount = amount.ToString(new System.Globalization.NumberFormatInfo { NumberDecimalSeparator = "." });

            // Values above 999999999.99 are rejected because only three three-digit groups are
            // spelled.
            if (amount > 999999999.99)
                throw new Exception("El numero es mayor de 999,999.99, no es posible convertirlo");

            if (amount < 0)
                throw new Exception("El numero debe ser positivo");

            // Separamos cadena en base al punto , quedando en decs[0] lo que
            // corresponde a los pesos y en decs[1] lo que corresponde a los centavos
            // en caso de contar con ellos



            string[] decs = strAmount.Split('.');

            // Acomodamos los centavos para que siempre sean dos
            // ya sea que falte un 0 o sobren numeros, los acomodamos.


            string centavos = "";
            // One decimal digit is padded, so "5" becomes "50". Longer decimals are cut to two
            // digits without rounding, so ".456" becomes "45". With no decimal part the cents are
            // "00".
            if (decs.Length > 1)
            {
                if (decs[1].Length == 1)
                    centavos = decs[1].PadRight(2, '0');
                else
                    centavos = decs[1].Substring(0, 2).PadRight(2, '0');
            }
            else
                centavos = "00";


            // ------------------------ Parte de la izquierda del separador decimal -----------
            // Centena de Millon
            int centenaMillon = Convert.ToInt32(
                getDigitAt(decs[0], 8).ToString() +
                getDigitAt(decs[0], 7) +
                getDigitAt(decs[0], 6));
            // The group from the third through first digit from the left of the integer (positions
            // 8 to 6 from the right) holds the millions. The "**" prefix marks where the words
            // begin, and it is added only to the first nonzero group.
            if (centenaMillon == 1)
                res.Append("**UN MILLON ");
            else if (centenaMillon > 1)
                res.Append("**").Append(convertNumber(centenaMillon.ToString())).Append("MILLONES ");

            // Unidad de Millon
            int unidadMillon = Convert.ToInt32(
                getDigitAt(decs[0], 5).ToString() +
                getDigitAt(decs[0], 4) +
                getDigitAt(decs[0], 3));
            // Once the millions are written, the thousands follow with no "**" marker.
            if (centenaMillon >= 1)
            {
                if (unidadMillon == 1)
                    res.Append(convertNumber(unidadMillon.ToString())).Append("MIL ");
                else if (unidadMillon > 1)
                    res.Append(convertNumber(unidadMillon.ToString())).Append("MIL ");
            }
            else
            {
                if (unidadMillon == 1)
                    res.Append("**UN MIL ");
                if (unidadMillon > 1)
                    res.Append("**").Append(convertNumber(unidadMillon.ToString())).Append("MIL ");
            }

            // Centena
            int centena = Convert.ToInt32(
                getDigitAt(decs[0], 2).ToString() +
                getDigitAt(decs[0], 1) +
                getDigitAt(decs[0], 0));
            // With a higher group present the hundreds are appended plainly, and a value of 1 is
            // spelled by convertNumber as "UN ".
            if (unidadMillon >= 1 || centenaMillon >= 1)
            {
                if (centena >= 1)
                    res.Append(convertNumber(centena.ToString()));
            }
            else
            {
                if (centena == 1)
                    res.Append("**UN ");
                if (centena > 1)
                    res.Append("**").Append(convertNumber(centena.ToString()));
            }

            // una vez adicionado lo que falta agregamos los pesos y los cvs
            if (centenaMillon + unidadMillon + centena == 0)
                res.Append("**CERO ");

            res.Append(leyenda + " ");
            res.Append(centavos).Append("/100 ");

            return res.ToString();
        }

        /// <summary>
        /// Position counts from the right, with 0 as the units digit. Positions outside the string
        /// give 0, which is how short numbers get leading zeros. Subtracting 48 turns an ASCII
        /// digit character into its value.
        /// </summary>
        private static int getDigitAt(string origin, int position)
        {
            if (origin.Length > position && position >= 0)
                return origin[origin.Length - position - 1] - 48;

            return 0;
        }

        /// <summary>
        /// Spells 0 to 999 with a trailing space, and an empty string for 0. Input longer than
        /// three characters throws.
        /// </summary>
        private static string convertNumber(string number)
        {
            var strMatrizUnidad = new string[] { ""
                , "UN ", "DOS ", "TRES ", "CUATRO ", "CINCO ", "SEIS ", "SIETE ", "OCHO ", "NUEVE ", "DIEZ "
                , "ONCE ", "DOCE ", "TRECE ", "CATORCE ", "QUINCE ", "DIECISEIS ", "DIECISIETE ", "DIECIOCHO ", "DIECINUEVE ", "VEINTE "
            };
            var strMatrizDecena = new string[] {"VEINTI", "TREINTA ", "CUARENTA ", "CINCUENTA ", "SESENTA ", "SETENTA "
                ,"OCHENTA ", "NOVENTA ","CIEN "
            };
            var strMatrizCentena = new string[] { "CIENTO ", "DOSCIENTOS ", "TRESCIENTOS ", "CUATROCIENTOS "
                , "QUINIENTOS ", "SEISCIENTOS ", "SETECIENTOS ", "OCHOCIENTOS ", "NOVECIENTOS "
            };

            if (number.Length > 3) throw new Exception("La longitud maxima debe ser 3 digitos");
            // caso especial
            if (number.Equals("100"))
            {
                // 100 alone is "CIEN"; 101 to 199 use "CIENTO " from the hundreds table.
                return "CIEN ";
            }

            var res = new StringBuilder();

            // Centena
            if (getDigitAt(number, 2) != 0)
                res.Append(strMatrizCentena[getDigitAt(number, 2) - 1]);

            // Decena y unidad
            var lastTwoDigits = Convert.ToInt32(getDigitAt(number, 1).ToString() + getDigitAt(number, 0).ToString());
            // 0–20 come straight from the units table, for example 115 gives "CIENTO QUINCE ".
            // 31–99 with a nonzero unit use "decade Y unit", so 45 gives "CUARENTA Y CINCO ".
            if (lastTwoDigits <= 20)
                res.Append(strMatrizUnidad[lastTwoDigits]);
            else if (lastTwoDigits > 30 && getDigitAt(number, 0) != 0)
                res.Append(strMatrizDecena[getDigitAt(number, 1) - 2]).Append("Y ").Append(strMatrizUnidad[getDigitAt(number, 0)]);
            else
                res.Append(strMatrizDecena[getDigitAt(number, 1) - 2]).Append(strMatrizUnidad[getDigitAt(number, 0)]);
            return res.ToString();
        }
    }
}
