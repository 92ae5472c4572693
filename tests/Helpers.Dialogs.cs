using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using lanriDor;
using Xunit;

namespace Tests
{
    // Pick a file or folder (obtenerPath, obtenerFolder): the test answers the open dialog as a
    // user would, from a timer that runs inside the dialog's own message loop.
    [Collection("Helpers.WinForms")]
    public class HelpersDialogs : IDisposable
    {
        readonly string carpeta = Path.Combine(Path.GetTempPath(), "dialogs_" + Guid.NewGuid().ToString("N"));

        public HelpersDialogs()
        {
            Directory.CreateDirectory(carpeta);
            // Mono's open dialog starts in the folder it saved last (~/.mono/mwf_config) or, when
            // that folder is gone (an earlier clone's), in the desktop folder, and it refuses a
            // typed path while that one is missing too, as on a machine without a desktop.
            Directory.CreateDirectory(Environment.GetFolderPath(Environment.SpecialFolder.DesktopDirectory));
        }

        public void Dispose()
        {
            try { Directory.Delete(carpeta, true); } catch (IOException) { }
        }

        // Calls respuesta on the dialog once it is open, then runs the helper (which returns
        // when the dialog closes).
        static void Responder(Action<Form> respuesta, Action helper)
        {
            Timer reloj = new Timer { Interval = 200 };
            Exception error = null;
            reloj.Tick += (s, e) =>
            {
                Form dialogo = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Modal);
                if (dialogo == null)
                    return;
                reloj.Stop();
                try { respuesta(dialogo); }
                catch (Exception ex) { error = ex; dialogo.Close(); }
            };
            reloj.Start();
            helper();
            reloj.Dispose();
            if (error != null)
                throw error;
        }

        static Button Boton(Form dialogo, string texto)
        {
            return dialogo.Controls.OfType<Button>().Single(b => b.Text == texto);
        }

        [Theory]
        [InlineData("TareasComunes")]
        [InlineData("CommonTask")]
        public void obtenerPath_puts_the_chosen_file_in_the_editor(string copia)
        {
            string archivo = Path.Combine(carpeta, "pedimento.txt");
            File.WriteAllText(archivo, "x");
            TextEdit ruta = new TextEdit();
            string filtro = null;
            Responder(d =>
            {
                // The filter list shows the message given for the extension.
                filtro = d.Controls.OfType<ComboBox>().Single(c => c.DropDownStyle == ComboBoxStyle.DropDownList && c.GetType() == typeof(ComboBox)).Text;
                d.Controls.OfType<ComboBox>().Single(c => c.DropDownStyle == ComboBoxStyle.DropDown).Text = archivo;
                ((Button)d.AcceptButton).PerformClick();
            }, () =>
            {
                if (copia == "CommonTask")
                    CommonTask.obtenerPath(ruta, "txt", "Archivos de texto");
                else
                    TareasComunes.obtenerPath(ruta, "txt", "Archivos de texto");
            });
            Assert.Equal("Archivos de texto", filtro);
            Assert.Equal(archivo, ruta.Text);
        }

        // Opens the tree down to the folder, as a user would, and returns its node (the nodes
        // hold their folder's path; the top ones are places such as the desktop).
        static TreeNode Buscar(TreeNodeCollection nodos, string ruta)
        {
            foreach (TreeNode nodo in nodos)
            {
                string tag = nodo.Tag as string ?? "";
                if (tag == ruta)
                    return nodo;
                if (tag.Contains("://") || tag == "/" || ruta.StartsWith(tag + "/"))
                {
                    nodo.Expand();
                    TreeNode hallado = Buscar(nodo.Nodes, ruta);
                    if (hallado != null)
                        return hallado;
                }
            }
            return null;
        }

        [Theory]
        [InlineData("TareasComunes")]
        [InlineData("CommonTask")]
        public void obtenerFolder_puts_the_chosen_folder_in_the_editor(string copia)
        {
            string elegida = Directory.CreateDirectory(Path.Combine(carpeta, "pedimentos")).FullName;
            TextEdit ruta = new TextEdit();
            Responder(d =>
            {
                TreeView arbol = d.Controls.OfType<TreeView>().Single();
                arbol.SelectedNode = Buscar(arbol.Nodes, elegida);
                Boton(d, "OK").PerformClick();
            }, () =>
            {
                if (copia == "CommonTask")
                    CommonTask.obtenerFolder(ruta);
                else
                    TareasComunes.obtenerFolder(ruta);
            });
            Assert.Equal(elegida, ruta.Text);
        }

        [Theory]
        [InlineData(false)]
        [InlineData(true)]
        public void Cancelled_dialog_leaves_the_editor_as_it_was(bool carpetaDialogo)
        {
            TextEdit ruta = new TextEdit { Text = "sin cambio" };
            Responder(d => Boton(d, "Cancel").PerformClick(), () =>
            {
                if (carpetaDialogo)
                    TareasComunes.obtenerFolder(ruta);
                else
                    TareasComunes.obtenerPath(ruta, "xlsx", "Libros");
            });
            Assert.Equal("sin cambio", ruta.Text);
        }
    }
}
