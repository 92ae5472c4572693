// Stand-in for the outside busy-window program (BarraEstado.exe) that the helper library's
// systemBusy starts from Application.StartupPath and ends by killing it by process name.
// It shows the message given on its command line and ends by itself when the program that
// started it ends.
using System;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace BarraEstado
{
    static class Program
    {
        [STAThread]
        static void Main(string[] args)
        {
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
