/*
 * Builds and drives a small console program that runs the helper jobs needing the busy program,
 * with the output folder as their StartupPath. The first HelpersHost writes HelpersHost.exe once
 * with Reflection.Emit. Its Main just calls HelpersHost.Main in this assembly, and each instance
 * starts that program with redirected input and output. Ejecutar sends one command line and reads
 * one reply line; Main answers every line with one "ok" or "error" line, so the two sides stay in
 * step. Correr parses the command and either runs systemBusy or exports a fixed three-row grid,
 * recording any question asked.
 */
extern alias lanri006;
using System;
using System.Data;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.Reflection.Emit;
using System.Text;
using System.Threading;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid;
using lanriDor;
using TC006 = lanri006::lanriDor.TareasComunes;

namespace Tests
{
    // A separate program (HelpersHost.exe, written next to the tests) that runs the helper jobs
    // which start the busy program from Application.StartupPath: the test runner's own
    // StartupPath is the runner's folder, the host's is this output folder, as for a program
    // that uses the library. It reads one command a line and answers "ok ..." or "error ...".
    public sealed class HelpersHost : IDisposable
    {
        /// <summary>
        /// The executable is written at most once per test process, even when tests start hosts on
        /// several threads. Later hosts reuse its path.
        /// </summary>
        static readonly Lazy<string> programa = new Lazy<string>(Escribir, LazyThreadSafetyMode.ExecutionAndPublication);
        readonly Process proceso;

        public HelpersHost()
        {
            // Output is read as UTF-8 to match the encoding the host sets for its replies. The
            // working directory is the executable's own folder.
            ProcessStartInfo inicio = new ProcessStartInfo(programa.Value)
            {
                UseShellExecute = false,
                RedirectStandardInput = true,
                RedirectStandardOutput = true,
                StandardOutputEncoding = Encoding.UTF8,
                WorkingDirectory = Path.GetDirectoryName(programa.Value)
            };
            proceso = Process.Start(inicio);
        }

        public string Ejecutar(string comando)
        {
            proceso.StandardInput.WriteLine(comando);
            // Flush sends the line at once. ReadLine then blocks until the host's single reply
            // arrives.
            proceso.StandardInput.Flush();
            return proceso.StandardOutput.ReadLine();
        }

        public void Dispose()
        {
            // Closing input makes the host's Console.ReadLine return null, which ends its loop. If
            // it has not exited after 10 seconds, it is killed.
            proceso.StandardInput.Close();
            if (!proceso.WaitForExit(10000))
                proceso.Kill();
        }

        /// <summary>
        /// Emits a type Programa whose static Main(string[]) ignores its arguments and calls the
        /// parameterless HelpersHost.Main. It then marks that Main STAThread as WinForms code
        /// expects, saves it as a console executable next to Tests.dll, and returns the
        /// executable's path.
        /// </summary>
        static string Escribir()
        {
            string carpeta = AppDomain.CurrentDomain.BaseDirectory;
            AssemblyBuilder ensamblado = AppDomain.CurrentDomain.DefineDynamicAssembly(new AssemblyName("HelpersHost"), AssemblyBuilderAccess.Save, carpeta);
            TypeBuilder tipo = ensamblado.DefineDynamicModule("HelpersHost", "HelpersHost.exe").DefineType("Programa", TypeAttributes.Public | TypeAttributes.Abstract | TypeAttributes.Sealed);
            MethodBuilder main = tipo.DefineMethod("Main", MethodAttributes.Public | MethodAttributes.Static, typeof(void), new[] { typeof(string[]) });
            ILGenerator il = main.GetILGenerator();
            il.Emit(OpCodes.Call, typeof(HelpersHost).GetMethod("Main"));
            il.Emit(OpCodes.Ret);
            main.SetCustomAttribute(new CustomAttributeBuilder(typeof(STAThreadAttribute).GetConstructor(Type.EmptyTypes), new object[0]));
            tipo.CreateType();
            ensamblado.SetEntryPoint(main, PEFileKinds.ConsoleApplication);
            ensamblado.Save("HelpersHost.exe");
            // Same binding redirects as the tests.
            File.Copy(Path.Combine(carpeta, "Tests.dll.config"), Path.Combine(carpeta, "HelpersHost.exe.config"), true);
            return Path.Combine(carpeta, "HelpersHost.exe");
        }

        // The host program's loop.
        public static void Main()
        {
            // Using UTF-8 without a byte-order mark keeps the first reply from starting with BOM
            // bytes, which would break the exact string comparisons.
            Console.OutputEncoding = new UTF8Encoding(false);
            string linea;
            while ((linea = Console.ReadLine()) != null)
            {
                // Splitting into at most 3 parts lets the last argument hold spaces. A one-word
                // line throws IndexOutOfRangeException, which is answered as an error.
                string[] partes = linea.Split(new[] { ' ' }, 3);
                try
                {
                    Console.WriteLine("ok " + Correr(partes[0], partes[1], partes.Length > 2 ? partes[2] : ""));
                }
                catch (Exception ex)
                {
                    // Only the short type name and the message are sent, for example "error
                    // Exception ...".
                    Console.WriteLine("error " + ex.GetType().Name + " " + ex.Message);
                }
            }
        }

        // "busy<accion> <copia> <mensaje>", "export <copia> <carpeta>|<nombre>"; copia is
        // TareasComunes, CommonTask or 006.
        static string Correr(string orden, string copia, string argumento)
        {
            if (orden.StartsWith("busy"))
            {
                // "busy1" gives action 1. A bare "busy" fails to parse and is reported as a
                // FormatException.
                short accion = short.Parse(orden.Substring(4));
                if (copia == "006")
                    TC006.systemBusy(accion, argumento);
                else if (copia == "CommonTask")
                    CommonTask.systemBusy(accion, argumento);
                else
                    TareasComunes.systemBusy(accion, argumento);
                return "";
            }

            // If no question is asked, pregunta stays null and the reply is just "ok ".
            string pregunta = null;
            XtraMessageBox.Answer = (texto, titulo, botones) =>
            {
                // Newlines are flattened so that the recorded question fits on the single reply
                // line.
                pregunta = texto.Replace(Environment.NewLine, " ") + " [" + botones + "]";
                return System.Windows.Forms.DialogResult.No;
            };
            DataTable tabla = new DataTable();
            tabla.Columns.Add("Factura", typeof(string));
            tabla.Columns.Add("Cantidad", typeof(int));
            tabla.Columns.Add("Importe", typeof(decimal));
            // These three rows are the ones the export test reads back in rows 5 to 7.
            tabla.Rows.Add("F-001", 3, 1234.56m);
            tabla.Rows.Add("F-002", 7, 99.5m);
            tabla.Rows.Add("F-003", 1, 0m);
            GridControl grid = new GridControl { DataSource = tabla };
            // Without a "|", destino[1] throws, and the command is answered with an error.
            string[] destino = argumento.Split('|');
            // The working directory is the target folder, as a save dialog that chose it leaves it.
            Environment.CurrentDirectory = destino[0];
            // There is no "006" branch here: any copy other than CommonTask exports through
            // TareasComunes.
            if (copia == "CommonTask")
                CommonTask.exportGridtoXLSx(grid, destino[0], destino[1]);
            else
                TareasComunes.exportGridtoXLSx(grid, destino[0], destino[1]);
            return pregunta;
        }
    }
}
