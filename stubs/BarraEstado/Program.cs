// Stand-in for the outside busy-window program (BarraEstado.exe) that the helper library's
// systemBusy starts from Application.StartupPath and ends by killing it by process name.
// It shows the message given on its command line and ends by itself when the program that
// started it ends.
using System;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Text;
using System.Windows.Forms;

namespace BarraEstado
{
    static class Program
    {
        [STAThread]
        static void Main(string[] args)
        {
            int padre;
            if (args.Length >= 2 && args[0] == "--padre")
            {
                padre = int.Parse(args[1]);
                args = args.Skip(2).ToArray();
            }
            else
            {
                padre = ParentId();
                if (Relanzar(padre, args))
                    return;
            }
            string inicioPadre = Estado(padre, 19);

            // systemBusy passes the message as one argument string; the shell splits it at spaces.
            string mensaje = args.Length > 0 ? string.Join(" ", args) : "Sistema ocupado, por favor espere un momento...";

            Application.EnableVisualStyles();
            Form ventana = new Form
            {
                Text = "Sistema ocupado",
                FormBorderStyle = FormBorderStyle.FixedToolWindow,
                StartPosition = FormStartPosition.CenterScreen,
                ClientSize = new Size(420, 90),
                TopMost = true,
                ShowInTaskbar = false,
                ControlBox = false
            };
            ventana.Controls.Add(new ProgressBar { Style = ProgressBarStyle.Marquee, Dock = DockStyle.Bottom, Height = 18 });
            ventana.Controls.Add(new Label { Name = "lblMensaje", Text = mensaje, Dock = DockStyle.Fill, TextAlign = ContentAlignment.MiddleCenter });

            Timer vigia = new Timer { Interval = 500 };
            vigia.Tick += (s, e) => { if (!PadreVivo(padre, inicioPadre)) ventana.Close(); };
            vigia.Start();
            Application.Run(ventana);
        }

        [DllImport("libc", SetLastError = true)]
        static extern int readlink(string path, byte[] buffer, int size);

        [DllImport("libc", SetLastError = true)]
        static extern int chmod(string path, int mode);

        // Under Mono every managed program runs as the runtime's executable, and the program that
        // started this one keeps it under the runtime's name, so systemBusy could not find it by
        // the name "BarraEstado". The window is then shown by a second process run through a copy
        // of the runtime named BarraEstado, told which program to watch; this one ends at once.
        static bool Relanzar(int padre, string[] args)
        {
            byte[] ejecutable = new byte[4096];
            if (Type.GetType("Mono.Runtime") == null || !File.Exists("/proc/self/exe"))
                return false;
            int largo = readlink("/proc/self/exe", ejecutable, ejecutable.Length);
            if (largo <= 0 || Path.GetFileName(Encoding.UTF8.GetString(ejecutable, 0, largo)) == "BarraEstado")
                return false;
            try
            {
                string carpeta = Path.Combine(Path.GetTempPath(), "BarraEstado-" + Environment.UserName);
                string runtime = Path.Combine(carpeta, "BarraEstado");
                if (!File.Exists(runtime) || new FileInfo(runtime).Length != new FileInfo("/proc/self/exe").Length)
                {
                    Directory.CreateDirectory(carpeta);
                    string temporal = runtime + "." + Process.GetCurrentProcess().Id;
                    File.Copy("/proc/self/exe", temporal, true);
                    chmod(temporal, 0x1ED); // rwxr-xr-x
                    // A running copy is only unlinked, never overwritten.
                    if (File.Exists(runtime))
                        File.Delete(runtime);
                    try { File.Move(temporal, runtime); } catch (IOException) { File.Delete(temporal); }
                }
                string[] argumentos = new[] { typeof(Program).Assembly.Location, "--padre", padre.ToString() }.Concat(args).ToArray();
                Process.Start(new ProcessStartInfo(runtime, string.Join(" ", argumentos.Select(a => "\"" + a.Replace("\\", "\\\\").Replace("\"", "\\\"") + "\""))) { UseShellExecute = false });
                return true;
            }
            catch (Exception)
            {
                // The window shows under the runtime's name.
                return false;
            }
        }

        // Field of /proc/<id>/stat counted from the one after the parenthesised command name
        // (0 = state, 1 = parent id, 19 = start time); null when it cannot be read.
        static string Estado(int proceso, int campo)
        {
            try
            {
                string stat = File.ReadAllText("/proc/" + proceso + "/stat");
                return stat.Substring(stat.LastIndexOf(')') + 2).Split(' ')[campo];
            }
            catch (Exception)
            {
                return null;
            }
        }

        // Id of the process that started this one (0 when it cannot be read).
        static int ParentId()
        {
            int padre;
            if (int.TryParse(Estado(Process.GetCurrentProcess().Id, 1), out padre))
                return padre;
            return 0;
        }

        static bool PadreVivo(int padre, string inicioPadre)
        {
            if (padre == 0)
                return true;
            // On Linux: the same process (same start time) and not ended.
            if (inicioPadre != null)
                return Estado(padre, 19) == inicioPadre && Estado(padre, 0) != "Z";
            try
            {
                return !Process.GetProcessById(padre).HasExited;
            }
            catch (Exception)
            {
                return false;
            }
        }
    }
}
