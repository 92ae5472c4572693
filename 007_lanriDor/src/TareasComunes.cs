/*
 * Provides static helpers for a DevExpress WinForms client. They export a grid to a branded Excel
 * file and clear or lock every editor in a control tree. They also cover file and folder pickers,
 * image and byte-array conversions, a web download, binding list controls, cleaning search text,
 * and starting or stopping an external busy-indicator process. The export starts a busy indicator,
 * writes the workbook through a header hook that adds a logo and caption, and then asks whether to
 * open the file. ClearControls and ActionControls walk a control collection recursively and treat
 * the listed editor types as leaves. A region spells a money amount in uppercase Spanish words,
 * built from three-digit groups by convertNumber and getDigitAt.
 */
using DevExpress.Export;
using DevExpress.Export.Xl;
using DevExpress.Printing.ExportHelpers;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraPrinting;
using System;
using System.Data;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Imaging;
using System.Globalization;
using System.IO;
using System.Net;
using System.Reflection;
using System.Security.Cryptography;
using System.Text;
using System.Text.RegularExpressions;
using System.Windows.Forms;

namespace lanriDor
{
    public class TareasComunes
    {
        /// <summary>
        /// Header hook attached to the export options in exportGridtoXLSx. It writes rows into the
        /// export context through AddRow, InsertImage and MergeCells: an empty row, the 48×48 logo,
        /// a caption row in bold 10 pt Segoe UI (left-aligned, vertically centred), then a blank
        /// row.
        /// </summary>
        static void options_CustomizeSheetHeader(DevExpress.Export.ContextEventArgs e)
        {

            // The logo is loaded from the program's folder, whatever the working directory;
            // Image.FromFile throws if the file is absent.
            Bitmap img = Image.FromFile(Path.Combine(Application.StartupPath, "pymaLogoSys48.png")) as Bitmap;
            CellObject cell = new CellObject();
            cell.Value = "Este documento ha sido generado desde SAI System, powered by lanriDor";
            XlFormattingObject formatting = new XlFormattingObject();
            var alignment = new XlCellAlignment();
            formatting.Font = new XlCellFont() { Bold = true, Size = 10, Name = "Segoe UI" };
            alignment.HorizontalAlignment = XlHorizontalAlignment.Left;
            alignment.VerticalAlignment = XlVerticalAlignment.Center;
            formatting.Alignment = alignment;
            cell.Formatting = formatting;

            // Each AddRow appends below the previous one, so this order fixes the header layout
            // from top to bottom.
            e.ExportContext.AddRow(new object[] { "", "" });

            Size size = new Size(48, 48);

            e.ExportContext.InsertImage(img, size);

            e.ExportContext.AddRow(new CellObject[] { cell }); // add a new row with values in cells
            e.ExportContext.AddRow(); // add an empty row
            e.ExportContext.MergeCells(new DevExpress.Export.Xl.XlCellRange(
              new DevExpress.Export.Xl.XlCellPosition(1, 1),
              new DevExpress.Export.Xl.XlCellPosition(5, 1))
              );

        }

        /// <summary>
        /// Exports the grid's main view as XLSX to path, a backslash, then resultFile plus ".xlsx".
        /// For example, path "C:\out" and resultFile "ventas" give C:\out\ventas.xlsx. It then
        /// offers to open the new file.
        /// </summary>
        public static void exportGridtoXLSx(DevExpress.XtraGrid.GridControl myGrid, string path, string resultFile)
        {
            //mostramos la barra de appBarraEstado como proceso de espera...
            CommonTask.systemBusy(1, "Sistema ocupado,  Exportando información a Excel, por favor espere un momento...");

            // ExportSettings is static, so DataAware stays the default for every later export in
            // the process, not only this one.
            ExportSettings.DefaultExportType = DevExpress.Export.ExportType.DataAware;
            XlsxExportOptionsEx options = new XlsxExportOptionsEx();

            // options carries the branded header handler and the grid-line setting, and is the
            // one passed to ExportToXlsx.
            options.CustomizeSheetHeader += options_CustomizeSheetHeader;
            GridView view = myGrid.MainView as GridView;

            view.OptionsPrint.PrintHorzLines = false;
            view.OptionsPrint.PrintVertLines = false;

            if (view != null)
            {
                // Detail views under master rows are exported expanded, so nested data is included
                // in the file.
                view.OptionsPrint.ExpandAllDetails = true;

                try
                {
                    options.ShowGridLines = false;
                    // The path is joined with a literal backslash, so a path that already ends in
                    // one produces a doubled separator in the name.
                    view.ExportToXlsx(string.Format("{0}\\{1}.xlsx", path, resultFile), options);
                }
                catch (Exception ex)
                {
                    // Any export failure closes the busy indicator and is reported as the file
                    // being in use, with the original exception kept as the inner exception.
                    CommonTask.systemBusy(2, "");
                    throw new Exception("Archivo que esta generando está en uso, verifique e intente de nuevo", ex);
                }

            }


            // On success the busy indicator is closed here; a failed export closed it above.
            CommonTask.systemBusy(2, "");
            // The question is asked only after the busy indicator has been closed, and nothing is
            // opened when the answer is No.
            if (XtraMessageBox.Show("Archivo fue creado exitosamente!" + Environment.NewLine + "¿Desea abrirlo en este momento?", "Sys Acero 1.0", MessageBoxButtons.YesNo, MessageBoxIcon.Information) == DialogResult.Yes)
                Process.Start(path + "\\" + resultFile + ".xlsx");
        }
        /// <summary>
        /// Appends a random number drawn from RandomNumberGenerator to key. The number comes from 4
        /// random bytes read as an unsigned int, reduced modulo 100000000, so it runs from 0 to
        /// 99999999.
        /// </summary>
        public static string unikeID(string key)
        {
            byte[] randomNumber = new byte[4];
            RandomNumberGenerator rng = RandomNumberGenerator.Create();
            rng.GetBytes(randomNumber);
            // D6 pads to at least six digits, so the suffix is 6 to 8 characters long. For
            // example, 42 gives key + "000042", and 12345678 gives key + "12345678".
            uint rando = BitConverter.ToUInt32(randomNumber, 0) % 100000000;
            return string.Format("{0}{1:D6}", key, rando);
        }

        /// <summary>
        /// Walks the control tree recursively, descending into every container that is not one of
        /// the listed editors. Each level opens the same text file again.
        /// </summary>
        public static void getModules(Control.ControlCollection c)
        {
            // FileMode.Create truncates the file on each open. FileShare.ReadWrite lets a nested
            // call open it while the outer call still holds it.
            using (StreamWriter sw = new StreamWriter(new FileStream(@"C:\work\modules.txt", FileMode.Create, FileAccess.Write, FileShare.ReadWrite)))
                foreach (Control control in c)
                {
                    // These editor types are not descended into, even when HasChildren is true.
                    if (control.HasChildren && !(control is MemoEdit) && !(control is CheckEdit) && !(control is LookUpEdit) && !(control is SpinEdit) && !(control is ToggleSwitch) && !(control is TokenEdit))
                    {
                        getModules(control.Controls);
                    }
                }
        }

        /// <summary>
        /// Resets the input editors in a control tree. Containers are searched recursively, and any
        /// control that has no children or is one of the listed editors is treated as a leaf.
        /// </summary>
        public static void ClearControls(Control.ControlCollection c)
        {
            foreach (Control control in c)
            {
                // The editor types are excluded from recursion so that their own child controls
                // are not visited. Leaves of any other type fall through the checks below
                // unchanged.
                if (control.HasChildren && !(control is TextEdit) && !(control is MemoEdit) && !(control is CheckEdit) && !(control is LookUpEdit) && !(control is SpinEdit) && !(control is ToggleSwitch) && !(control is TokenEdit) && !(control is CalcEdit))
                {
                    ClearControls(control.Controls);
                }
                else
                {
                    // The checks are separate ifs, not else-ifs, so a control that matches more
                    // than one type receives each matching assignment in turn, and the last one
                    // wins.
                    if (control is TextEdit)
                    {
                        TextEdit textBox = (TextEdit)control;
                        textBox.Text = string.Empty;
                    }
                    if (control is MemoEdit)
                    {
                        MemoEdit memo = (MemoEdit)control;
                        memo.EditValue = string.Empty;
                    }
                    if (control is CheckEdit)
                    {
                        CheckEdit checkbox = (CheckEdit)control;
                        checkbox.Checked = false;
                    }
                    // A lookup is reset to the key -1, while SpinEdit and CalcEdit get 0 and the
                    // text-like editors get an empty string.
                    if (control is LookUpEdit)
                    {
                        LookUpEdit combobox = (LookUpEdit)control;
                        combobox.EditValue = -1;
                    }
                    if (control is SpinEdit)
                    {
                        SpinEdit numbox = (SpinEdit)control;
                        numbox.EditValue = 0;
                    }
                    if (control is ToggleSwitch)
                    {
                        ToggleSwitch toggle = (ToggleSwitch)control;
                        toggle.IsOn = false;
                    }
                    if (control is TokenEdit)
                    {
                        TokenEdit tokens = (TokenEdit)control;
                        tokens.EditValue = string.Empty;
                    }
                    if (control is CalcEdit)
                    {
                        CalcEdit numbox = (CalcEdit)control;
                        numbox.EditValue = 0;
                    }
                }
            }
        }

        /// <summary>
        /// Makes every editor in the tree editable when action is true, and read-only when it is
        /// false. Recursion follows the same leaf rule as ClearControls, with its own list of
        /// editor types.
        /// </summary>
        public static void ActionControls(Control.ControlCollection c, bool action)
        {
            foreach (Control control in c)
                if (control.HasChildren && !(control is TextEdit) && !(control is MemoEdit) && !(control is CheckEdit) && !(control is LookUpEdit) && !(control is SpinEdit) && !(control is ToggleSwitch) && !(control is DateEdit) && !(control is TokenEdit) && !(control is CheckedListBoxControl) && !(control is SimpleButton) && !(control is RadioGroup))
                {
                    ActionControls(control.Controls, action);
                }
                else
                {
                    // As in ClearControls, each check is a separate if, so a control matching
                    // several types is set once per match.
                    if (control is TextEdit)
                    {
                        TextEdit edit = (TextEdit)control;
                        edit.ReadOnly = !action;

                    }
                    if (control is MemoEdit)
                    {
                        MemoEdit edit = (MemoEdit)control;
                        edit.ReadOnly = !action;
                    }
                    if (control is CheckEdit)
                    {
                        CheckEdit edit = (CheckEdit)control;
                        edit.ReadOnly = !action;
                    }
                    if (control is LookUpEdit)
                    {
                        LookUpEdit edit = (LookUpEdit)control;
                        edit.ReadOnly = !action;
                    }
                    if (control is SpinEdit)
                    {
                        SpinEdit edit = (SpinEdit)control;
                        edit.ReadOnly = !action;
                    }
                    if (control is ToggleSwitch)
                    {
                        ToggleSwitch edit = (ToggleSwitch)control;
                        edit.ReadOnly = !action;
                    }
                    if (control is DateEdit)
                    {
                        DateEdit edit = (DateEdit)control;
                        edit.ReadOnly = !action;
                    }
                    if (control is RadioGroup)
                    {
                        RadioGroup edit = (RadioGroup)control;
                        edit.ReadOnly = !action;
                    }
                    if (control is TokenEdit)
                    {
                        TokenEdit edit = (TokenEdit)control;
                        edit.ReadOnly = !action;
                    }

                    // CheckedListBoxControl and SimpleButton are switched through Enabled rather
                    // than ReadOnly, so when locked they also stop responding to clicks.
                    if (control is CheckedListBoxControl)
                    {
                        CheckedListBoxControl edit = (CheckedListBoxControl)control;
                        edit.Enabled = action;
                    }

                    if (control is SimpleButton)
                    {
                        SimpleButton edit = (SimpleButton)control;
                        edit.Enabled = action;
                    }
                }
        }

        /// <summary>
        /// Returns the short runtime type name without the namespace; for example, a TextEdit
        /// instance gives "TextEdit". A null obj throws at GetType.
        /// </summary>
        public static string getClassName(object obj)
        {
            return obj.GetType().Name;
        }

        /// <summary>
        /// Shows an open-file dialog filtered to a single extension. For example, _Msg "Imagenes"
        /// and _extension "png" build the filter "Imagenes|*.png". The chosen full path is written
        /// to _ruta, and a cancelled dialog leaves _ruta unchanged.
        /// </summary>
        public static void obtenerPath(TextEdit _ruta, String _extension, String _Msg)
        {
            OpenFileDialog fileDialog = new OpenFileDialog();
            fileDialog.Filter = String.Format("{0}|*.{1}", _Msg, _extension);
            if (fileDialog.ShowDialog() == DialogResult.OK)
            {
                String fileName = fileDialog.FileName;
                _ruta.Text = fileName;
            }
        }
        /// <summary>
        /// Writes the chosen folder to _ruta; a cancelled dialog leaves its text as it was.
        /// </summary>
        public static void obtenerFolder(TextEdit _ruta)
        {
            FolderBrowserDialog openDialog = new FolderBrowserDialog();
            if (openDialog.ShowDialog() == DialogResult.OK)
            {

                _ruta.Text = openDialog.SelectedPath;
            }
        }

        /// <summary>
        /// Returns the name of the method that called getClassMetod, without its class or
        /// parameters.
        /// </summary>
        public static String getClassMetod(Object objMetod)
        {
            StackTrace st = new StackTrace();
            // Frame 0 is getClassMetod itself, so frame 1 is its caller.
            StackFrame sf = st.GetFrame(1);

            // get calling method name
            MethodBase methodBase = sf.GetMethod();
            return methodBase.Name;
        }

        /// <summary>
        /// Picks a phrase from the local clock hour: 0–11 morning, 12–16 afternoon, 17–19 evening,
        /// 20–23 the late-night message.
        /// </summary>
        public static String greetings()
        {
            string val = string.Empty;

            if (DateTime.Now.Hour < 12)
            {
                val = "good morning";
            }
            else if (DateTime.Now.Hour < 17)
            {
                val = "good afternoon";
            }
            else if (DateTime.Now.Hour < 20)
            {
                val = "good evening";
            }
            else
            {
                val = "ooops, good night, it is very late now";
            }

            return val;
        }

        /// <summary>
        /// Uses the same hour bands as greetings(). Only the exact string "SPA" selects Spanish;
        /// any other value, including null or "spa", gives English.
        /// </summary>
        public static string greetings(string language)
        {

            string val = string.Empty;


            if (DateTime.Now.Hour < 12)
            {
                val = language == "SPA" ? "buenos días" : "good morning";
            }
            else if (DateTime.Now.Hour < 17)
            {
                val = language == "SPA" ? "buenas tardes" : "good afternoon";
            }
            else if (DateTime.Now.Hour < 20)
            {
                val = language == "SPA" ? "buenas noches" : "good evening";
            }
            else
            {
                val = language == "SPA" ? "ops, buenas noches/madrugada, ya es muy tarde para trabajar" : "ooops, good night, it is very late now";
            }

            return val;
        }

        /// <summary>
        /// Hashes the UTF-8 bytes of cadena with SHA-1 and returns the digest as Base64. A null
        /// cadena throws from GetBytes.
        /// </summary>
        public static string convertirSHA1(string cadena)
        {
            byte[] buffer;
            byte[] resultado;
            SHA1Managed sha1 = new SHA1Managed();
            UTF8Encoding enc = new UTF8Encoding();
            buffer = enc.GetBytes(cadena);
            resultado = sha1.ComputeHash(buffer);
            // The 20-byte SHA-1 digest always encodes to 28 Base64 characters, ending in one '='
            // pad.
            return Convert.ToBase64String(resultado);
        }

        /// <summary>
        /// Loads an image file and returns it re-encoded as PNG bytes. A null or empty path returns
        /// null.
        /// </summary>
        public static byte[] ImagenPathtoByte(string rutaArchivo)
        {
            if (string.IsNullOrEmpty(rutaArchivo))
                return null;
            else
            {
                // Image.FromFile throws FileNotFoundException for a missing file and
                // OutOfMemoryException for a file GDI+ cannot decode.
                Image Archivo = Image.FromFile(rutaArchivo);
                byte[] Bytes;
                MemoryStream ms = new MemoryStream();
                // Whatever the source format (JPEG, BMP and so on), the bytes returned are PNG.
                Archivo.Save(ms, ImageFormat.Png);
                Bytes = ms.ToArray();
                Archivo.Dispose();
                ms.Close();
                return Bytes;
            }
        }

        /// <summary>
        /// Encodes the image to PNG bytes in memory. The image is not disposed here and remains
        /// owned by the caller.
        /// </summary>
        public static byte[] ImagentoByte(Image Archivo)
        {
            if (string.IsNullOrEmpty(Archivo.ToString()))
                return null;
            else
            {
                MemoryStream ms = new MemoryStream();
                Archivo.Save(ms, ImageFormat.Png);
                return ms.ToArray();
            }
        }

        /// <summary>
        /// Rebuilds an Image from stored bytes. Null, or an array of two bytes or fewer, yields
        /// null instead of an image.
        /// </summary>
        public static Image BytestoImagen(byte[] imagen)
        {
            if (imagen == null)
            {

                return null;
            }
            else
            {
                if (imagen.Length <= 2)
                    return null;
                else
                {
                    // The MemoryStream is left open because Image.FromStream needs its stream for
                    // the lifetime of the returned image. Bytes that are not an image make
                    // FromStream throw.
                    MemoryStream Ms = new MemoryStream(imagen);
                    return Image.FromStream(Ms);
                }

            }
        }

        /// <summary>
        /// Downloads the whole response body of url into a byte array. An unreachable URL or an
        /// error status surfaces as the exception from GetResponse.
        /// </summary>
        public static byte[] downloadDataToByteArray(String url)
        {
            byte[] imageData = new byte[0];
            try
            {
                WebRequest req = WebRequest.Create(url);
                WebResponse response = req.GetResponse();
                Stream stream = response.GetResponseStream();
                byte[] buffer = new byte[1024];

                using (MemoryStream memStream = new MemoryStream())
                {
                    // Copies in chunks of up to 1024 bytes until Read returns 0. For example, a
                    // 2500-byte body arrives as 1024, 1024 and 452 bytes, then 0.
                    while (true)
                    {
                        int bytesRead = stream.Read(buffer, 0, buffer.Length);

                        if (bytesRead == 0)
                        {
                            break;
                        }
                        else
                        {
                            memStream.Write(buffer, 0, bytesRead);
                        }
                    }

                    imageData = memStream.ToArray();

                    stream.Close();
                    response.Close();
                    memStream.Close();
                }
            }
            catch (Exception)
            {
                // A bare throw rethrows the same exception with its original stack trace.
                throw;
            }
            return imageData;
        }

        /// <summary>
        /// Note the argument order: Value becomes the ValueMember (the key stored in EditValue),
        /// and Member becomes the DisplayMember shown to the user.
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

        /// <summary>
        /// Sets the display and value columns before the DataSource, so binding uses them from the
        /// start.
        /// </summary>
        public static void fillchklistBoxDX(DevExpress.XtraEditors.CheckedListBoxControl _chlbEdit, DataTable dataTable, string displayMember, string valueMember)
        {
            _chlbEdit.DisplayMember = displayMember;
            _chlbEdit.ValueMember = valueMember;
            _chlbEdit.DataSource = dataTable;
        }

        /// <summary>
        /// Adds the text of each row's "commodity" column as an item. Existing items are not
        /// cleared, so calling it twice lists every value twice. A table without that column
        /// throws.
        /// </summary>
        public static void fillchkCombolistBoxDX(DevExpress.XtraEditors.CheckedComboBoxEdit _chlbEdit, DataTable dataTable)
        {

            foreach (DataRow row in dataTable.Rows)
            {
                _chlbEdit.Properties.Items.Add(row["commodity"].ToString());
            }
        }

        /// <summary>
        /// Strips comparison operators from search text. The patterns are "&lt;", "&lt;=", "&gt;",
        /// "&gt;=", "!" and "!=" followed by a space, or " &gt; " and " &lt;". For example, "&lt;=
        /// 100" becomes "100" and "a &gt; b" becomes "ab". Any exception, including one from a null
        /// input, returns an empty string.
        /// </summary>
        public static string quitarOperadores_en_Busqueda(string cadenaALimpiar)
        {
            try
            {
                return Regex.Replace(cadenaALimpiar, "(\\<=? |\\>=? |\\!=? | \\> | \\<)", string.Empty);
            }
            catch (Exception) { return string.Empty; }
        }

        /// <summary>
        /// Accion 1 starts BarraEstado.exe from the program folder, and Accion 2 kills a running
        /// BarraEstado process; any other value does nothing.
        /// </summary>
        public static void systemBusy(short Accion, String Mensaje)
        {
            if (Accion == 1)
            {
                if (string.IsNullOrEmpty(Mensaje))
                    Process.Start(Application.StartupPath + @"\BarraEstado.exe");
                else
                    Process.Start(Application.StartupPath + @"\BarraEstado.exe", Mensaje.Trim());
            }
            else if (Accion == 2)
            {
                try
                {
                    // Only the first process found is killed. When none is running, indexing the
                    // empty array throws, and the empty catch ignores it.
                    Process[] _proceso = Process.GetProcessesByName("BarraEstado");
                    _proceso[0].Kill();
                }

                catch (Exception)
                {
                }

            }
        }

        #region convertirImporteLetra
        /// <summary>
        /// Reports whether GDI+ can load the file as an image. The image is opened and immediately
        /// disposed.
        /// </summary>
        public static bool IsValidImage(string filename)
        {
            try
            {
                using (Image image = Image.FromFile(filename))
                {

                }
            }
            catch (OutOfMemoryException)
            {
                // GDI+ reports an unrecognised image format as OutOfMemoryException. Other errors,
                // such as a missing file, are not caught here.
                return false;
            }
            return true;
        }
        /// <summary>
        /// Spells amount in uppercase Spanish words, then adds leyenda and the cents as "NN/100".
        /// For example, 1234.5 with leyenda "PESOS" gives "**UN MIL DOSCIENTOS TREINTA Y CUATRO
        /// PESOS 50/100 ".
        /// </summary>
        public static string importe_letra_pesos(double amount, String leyenda)
        {
            StringBuilder sb = new StringBuilder();
            // A fixed "." separator makes the Split below work whatever the current culture's
            // decimal mark is.
            var cifra = amount.ToString(new NumberFormatInfo() { NumberDecimalSeparator = "." });
            
            // Amounts above 999999999 or below zero throw before any conversion.
            if (amount > 999999999.0)
            {
                throw new Exception("El numero es mayor de 999,999.99, no es posible convertirlo");
            }

            if (amount < 0) throw new Exception("El numero debe ser positivo");


            string[] splitedNumber = cifra.Split(new char[] { '.' });
            string DecPartNumber = "";


            // Cents are truncated, not rounded: ".5" becomes "50", ".125" becomes "12", and a
            // whole number gives "00".
            if (splitedNumber.Length > 1)
            {
                if (splitedNumber[1].Length == 1)
                    DecPartNumber = splitedNumber[1].PadRight(2, '0');
                else
                    DecPartNumber = splitedNumber[1].Substring(0, 2).PadRight(2, '0');
            }
            else
                DecPartNumber = "00";

            //Miles de millon   
            int nMileMillon = Convert.ToInt32(getDigitAt(splitedNumber[0], 8).ToString() + getDigitAt(splitedNumber[0], 7).ToString() + getDigitAt(splitedNumber[0], 6).ToString());
            // nMileMillon holds digits 6–8 counted from the right (the millions group); for 1234
            // it is 0. Exactly 1 is written as "UN MILLON" and larger values as words plus
            // "MILLONES".
            if (nMileMillon == 1)
                sb.Append("**UN MILLON ");
            else if (nMileMillon > 1)
                sb.Append("**").Append(convertNumber(nMileMillon.ToString())).Append("MILLONES ");
            //Miles
            int nMiles = Convert.ToInt32(getDigitAt(splitedNumber[0], 5).ToString() + getDigitAt(splitedNumber[0], 4).ToString() + getDigitAt(splitedNumber[0], 3).ToString());
            // nMiles holds digits 3–5 from the right; for 1234 it is 1. The "**" prefix is written
            // only on the highest non-zero group, so here it depends on whether millions were
            // present.
            if (nMileMillon >= 1)
            {
                if (nMiles == 1)
                    sb.Append(convertNumber(nMiles.ToString())).Append("MIL ");
                else if (nMiles > 1)
                    sb.Append(convertNumber(nMiles.ToString())).Append("MIL ");

            }
            else
            {
                if (nMiles == 1)
                    sb.Append("**UN MIL ");
                if (nMiles > 1)
                    sb.Append("**").Append(convertNumber(nMiles.ToString())).Append("MIL ");
            }

            //Cientos
            int nCiento = Convert.ToInt32(getDigitAt(splitedNumber[0], 2).ToString() + getDigitAt(splitedNumber[0], 1).ToString() + getDigitAt(splitedNumber[0], 0).ToString());

            // nCiento holds the last three digits; for 1234 it is 234, spelled "DOSCIENTOS TREINTA
            // Y CUATRO ".
            if (nMiles >= 1 || nMileMillon >= 1)
            {
                if (nCiento >= 1)
                    sb.Append(convertNumber(nCiento.ToString()));
            }
            else
            {
                if (nCiento == 1)
                    sb.Append("**UN ");
                if (nCiento > 1)
                    sb.Append("**").Append(convertNumber(nCiento.ToString()));
            }

            // When all three groups are zero, only "**CERO " is written; for 0 the result is
            // "**CERO " + leyenda + " 00/100 ".
            if ((nMileMillon + nMiles + nCiento) == 0) sb.Append("**CERO ");

            sb.Append(leyenda + " ");
            sb.Append(DecPartNumber).Append("/100 ");


            return sb.ToString();

        }

        /// <summary>
        /// Returns the digit at position counted from the right, with 0 as the units digit. For
        /// example, getDigitAt("1234", 0) is 4. Positions past the left end give 0, which acts as
        /// implicit leading zeros for short strings.
        /// </summary>
        private static int getDigitAt(string origin, int position)
        {
            if (origin.Length > position && position >= 0)
                return origin[origin.Length - position - 1] - 48;
            return 0;
        }

        /// <summary>
        /// Spells a number of one to three digits in uppercase Spanish words, each word followed by
        /// a space. For example, "234" gives "DOSCIENTOS TREINTA Y CUATRO ".
        /// </summary>
        private static string convertNumber(string number)
        {


            // Array con las unidades (0 al 20)
            String[] strUnidades =
    {
						"", "UN ", "DOS ", "TRES ", "CUATRO ", "CINCO ", "SEIS ", "SIETE ",
							"OCHO ", "NUEVE ", "DIEZ ", "ONCE ", "DOCE ",
							"TRECE ", "CATORCE ", "QUINCE ", "DIECISEIS ","DIECISIETE ","DIECIOCHO ","DIECINUEVE ","VEINTE "
					};
            // Array con las decenas (20, 30, 40, 50 ...)
            String[] strDecenas =
					{ "VEINTI", "TREINTA ", "CUARENTA ", "CINCUENTA ", "SESENTA ",
							"SETENTA ", "OCHENTA ", "NOVENTA ", "CIEN "
					};
            // Array con las centenas (200, 300, 400, 500 ...)
            String[] strCentena =
					{
						"CIENTO ", "DOSCIENTOS ", "TRESCIENTOS ", "CUATROCIENTOS ", "QUINIENTOS ", "SEISCIENTOS ", "SETECIENTOS ",
							"OCHOCIENTOS ", "NOVECIENTOS "
					};

            // Input longer than three characters throws.
            if (number.Length > 3)
                throw new Exception("La longitud maxima debe ser 3 digitos");


            // Exactly 100 is handled first because the hundreds table starts at "CIENTO ", which
            // would otherwise produce "CIENTO " for it.
            if (number.Equals("100")) return "CIEN ";
            StringBuilder sb = new StringBuilder();

            // A non-zero hundreds digit d selects strCentena[d-1]; for example, 2 gives
            // "DOSCIENTOS ".
            if (getDigitAt(number, 2) != 0)
                sb.Append(strCentena[getDigitAt(number, 2) - 1]);

            // lastTwoDigits runs from 0 to 99. Values 0 to 20 are spelled directly from the
            // units table, since these have irregular words.
            int lastTwoDigits = Convert.ToInt32(getDigitAt(number, 1).ToString() + getDigitAt(number, 0).ToString());

            // 0 to 20 are read straight from strUnidades, and 0 gives an empty string. From 21 up,
            // the tens digit t selects strDecenas[t-2].
            if (lastTwoDigits <= 20)
                sb.Append(strUnidades[lastTwoDigits]);
            else
                if (lastTwoDigits > 30 && getDigitAt(number, 0) != 0)
                    sb.Append(strDecenas[getDigitAt(number, 1) - 2]).Append("Y ").Append(strUnidades[getDigitAt(number, 0)]);
                else
                    sb.Append(strDecenas[getDigitAt(number, 1) - 2]).Append(strUnidades[getDigitAt(number, 0)]);

            return sb.ToString();

        }
    }
    #endregion


}
