// Stand-in for the outside busy-window program (BarraEstado.exe) that the helper library's
// systemBusy starts from Application.StartupPath and ends by killing it by process name.
// It shows the message given on its command line and ends by itself when the program that
// started it ends.
using System;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace BarraEstado
{
    static class Program
    {
        [STAThread]
        static void Main(string[] args)
        {
            TomarNombre(args);
            // systemBusy passes the message as one argument string; the shell splits it at spaces.
            string mensaje = args.Length > 0 ? string.Join(" ", args) : "Sistema ocupado, por favor espere un momento...";
            int padre = ParentId();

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
            vigia.Tick += (s, e) => { if (!ParentAlive(padre)) ventana.Close(); };
            vigia.Start();
            Application.Run(ventana);
        }

        [DllImport("libc", SetLastError = true)]
        static extern int execv(string path, string[] argv);

        [DllImport("libc", SetLastError = true)]
        static extern int readlink(string path, byte[] buffer, int size);

        [DllImport("libc", SetLastError = true)]
        static extern int chmod(string path, int mode);

        // Under Mono every managed program is named after the runtime's executable, so the
        // process could not be found by its name "BarraEstado". The program restarts itself in
        // the same process (same id, same parent) through a copy of the runtime named BarraEstado.
        static void TomarNombre(string[] args)
        {
            byte[] ejecutable = new byte[4096];
            if (Type.GetType("Mono.Runtime") == null || !File.Exists("/proc/self/exe"))
                return;
            int largo = readlink("/proc/self/exe", ejecutable, ejecutable.Length);
            if (largo <= 0 || Path.GetFileName(System.Text.Encoding.UTF8.GetString(ejecutable, 0, largo)) == "BarraEstado")
                return;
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
                // The list ends with a null entry.
                string[] argv = new string[args.Length + 3];
                argv[0] = "BarraEstado";
                argv[1] = typeof(Program).Assembly.Location;
                args.CopyTo(argv, 2);
                execv(runtime, argv);
            }
            catch (Exception)
            {
            }
            // Still here: the window shows under the runtime's name.
        }

        // Id of the process that started this one (0 when it cannot be read).
        static int ParentId()
        {
            try
            {
                // Linux: field 4 of /proc/self/stat, after the parenthesised command name.
                string stat = File.ReadAllText("/proc/self/stat");
                return int.Parse(stat.Substring(stat.LastIndexOf(')') + 2).Split(' ')[1]);
            }
            catch (Exception)
            {
                return 0;
            }
        }

        static bool ParentAlive(int padre)
        {
            if (padre == 0)
                return true;
            // Once the starting program ends this process is handed to another parent.
            if (File.Exists("/proc/self/stat"))
                return ParentId() == padre;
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
