/*
 * Runs the form helpers of the library on real DevExpress editors: clearing every editor, locking
 * and unlocking them, and filling a lookup, a checked list and a checked combo from a DataTable.
 * Pantalla builds a form whose editors start with non-default values, placing half of them two
 * panels deep. That placement lets the clear and lock tests show whether the helpers walk nested
 * control collections. Limpiar and Bloquear send the same call to TareasComunes or CommonTask by
 * the theory's copy name. The picker tests also cover the older "006" copy through its extern
 * alias.
 */
extern alias lanri006;
using System;
using System.Data;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using lanriDor;
using Xunit;
using TC006 = lanri006::lanriDor.TareasComunes;

namespace Tests
{
    // Form jobs of the helper library: reset and lock a form's editors, fill pickers, pick a file
    // or folder. WinForms runs under Xvfb (test.sh).
    [Collection("Helpers.WinForms")]
    public class HelpersForms
    {
        /// <summary>
        /// The ids 7, 9 and 12 differ from the row indexes 0 to 2. So index 2 giving 12 shows that
        /// the value member is read, not the position.
        /// </summary>
        static DataTable Tabla()
        {
            DataTable tabla = new DataTable();
            tabla.Columns.Add("id", typeof(int));
            tabla.Columns.Add("name", typeof(string));
            tabla.Columns.Add("commodity", typeof(string));
            tabla.Rows.Add(7, "Acero", "STEEL");
            tabla.Rows.Add(9, "Cobre", "COPPER");
            tabla.Rows.Add(12, "Zinc", "ZINC");
            return tabla;
        }

        // A form with every editor the helpers handle, half of them inside a panel in a panel.
        internal sealed class Pantalla : Form
        {
            /// <summary>
            /// Each editor starts with a non-empty or non-default value, so the clear test can see
            /// every reset.
            /// </summary>
            public readonly TextEdit Texto = new TextEdit { Text = "abc" };
            public readonly MemoEdit Memo = new MemoEdit { Text = "linea 1" };
            public readonly CheckEdit Check = new CheckEdit { Text = "Activo", Checked = true };
            public readonly LookUpEdit Lookup = new LookUpEdit();
            public readonly SpinEdit Spin = new SpinEdit();
            public readonly CalcEdit Calc = new CalcEdit();
            public readonly ToggleSwitch Toggle = new ToggleSwitch { IsOn = true };
            public readonly TokenEdit Token = new TokenEdit { Text = "a,b" };
            public readonly DateEdit Fecha = new DateEdit { EditValue = new DateTime(2016, 5, 20) };
            public readonly CheckedListBoxControl Lista = new CheckedListBoxControl();
            public readonly SimpleButton Boton = new SimpleButton { Text = "Guardar" };
            public readonly RadioGroup Radios = new RadioGroup();
            public readonly Panel Interno = new Panel();

            public Pantalla()
            {
                ClientSize = new System.Drawing.Size(460, 330);
                Text = "Editores";
                TareasComunes.llenarLookUpEditDX(Lookup, Tabla(), "id", "name");
                // 9 is the id of "Cobre", so the lookup shows that row before it is cleared.
                Lookup.EditValue = 9;
                TareasComunes.fillchklistBoxDX(Lista, Tabla(), "name", "id");
                Spin.EditValue = 5.5m;
                Calc.EditValue = 12;
                Radios.Controls.Add(new RadioButton { Text = "Si", Checked = true, Top = 2 });
                Radios.Controls.Add(new RadioButton { Text = "No", Top = 24 });
                // The outer panel holds Interno, which holds the right-hand editors. Those editors
                // therefore sit two Panel levels below the form's own Controls.
                Panel externo = new Panel { Left = 230, Top = 0, Width = 225, Height = 325 };
                Interno.SetBounds(5, 5, 215, 315);
                externo.Controls.Add(Interno);
                // The left column sits directly on the form at x 10. The right column goes inside
                // Interno at x 5.
                Colocar(this, 10, Texto, Memo, Check, Lookup, Spin, Calc);
                Colocar(Interno, 5, Toggle, Token, Fecha, Lista, Boton, Radios);
                Controls.Add(externo);
            }

            /// <summary>
            /// Stacks the editors downward from top 5, each 200 wide, with a 6-pixel gap. With a
            /// 20-pixel editor, the next one starts at 5 + 20 + 6 = 31. A CheckedListBox or
            /// RadioGroup is set to 60 high, and the others keep their own height.
            /// </summary>
            static void Colocar(Control padre, int izquierda, params Control[] editores)
            {
                int arriba = 5;
                foreach (Control editor in editores)
                {
                    editor.Left = izquierda;
                    editor.Top = arriba;
                    editor.Width = 200;
                    if (editor is CheckedListBox || editor is RadioGroup)
                        editor.Height = 60;
                    arriba += editor.Height + 6;
                    padre.Controls.Add(editor);
                }
            }
        }

        /// <summary>
        /// Any name other than "TareasComunes" goes to CommonTask.
        /// </summary>
        static void Limpiar(string copia, Control.ControlCollection controles)
        {
            if (copia == "TareasComunes")
                TareasComunes.ClearControls(controles);
            else
                CommonTask.ClearControls(controles);
        }

        /// <summary>
        /// With accion false, the helper locks the controls. With true, it unlocks them, as the
        /// lock test shows.
        /// </summary>
        static void Bloquear(string copia, Control.ControlCollection controles, bool accion)
        {
            if (copia == "TareasComunes")
                TareasComunes.ActionControls(controles, accion);
            else
                CommonTask.ActionControls(controles, accion);
        }

        [Theory]
        [InlineData("TareasComunes")]
        [InlineData("CommonTask")]
        public void ClearControls_resets_every_editor_also_in_nested_panels(string copia)
        {
            using (Pantalla p = new Pantalla())
            {
                p.Show();
                // Confirms the lookup holds 9 before the call, so the later -1 proves that the
                // helper changed it.
                Assert.Equal(9, p.Lookup.EditValue);
                Limpiar(copia, p.Controls);
                Assert.Equal("", p.Texto.Text);
                Assert.Equal("", p.Memo.Text);
                Assert.False(p.Check.Checked);
                Assert.Equal(-1, p.Lookup.EditValue);
                Assert.Equal(-1, p.Lookup.SelectedIndex);
                // A cleared SpinEdit and CalcEdit both hold decimal zero, although Calc was set
                // with an int.
                Assert.Equal(0m, p.Spin.EditValue);
                Assert.Equal(0m, p.Calc.EditValue);
                Assert.False(p.Toggle.IsOn);
                Assert.Equal("", p.Token.Text);
                Assert.Equal("", p.Fecha.Text);
                // A cleared date shows no text and holds null, not a default DateTime.
                Assert.Null(p.Fecha.EditValue);
                // The check box keeps its caption: only its state is cleared.
                Assert.Equal("Activo", p.Check.Text);
            }
        }

        [Theory]
        [InlineData("TareasComunes")]
        [InlineData("CommonTask")]
        public void ActionControls_locks_editors_and_disables_buttons_and_lists_then_reverses(string copia)
        {
            using (Pantalla p = new Pantalla())
            {
                p.Show();
                // These are the controls expected to become read-only. Lista and Boton are left
                // out because they are disabled instead.
                Control[] editores = { p.Texto, p.Memo, p.Check, p.Lookup, p.Spin, p.Calc, p.Toggle, p.Token, p.Fecha, p.Radios };
                // Reads a public bool ReadOnly property by reflection because the editor types
                // differ. Every control in the array needs one, or GetProperty returns null and
                // the lambda throws.
                Func<Control, bool> soloLectura = c => (bool)c.GetType().GetProperty("ReadOnly", typeof(bool)).GetValue(c);

                Bloquear(copia, p.Controls, false);
                Assert.All(editores, c => Assert.True(soloLectura(c), c.GetType().Name));
                Assert.False(p.Lista.Enabled);
                Assert.False(p.Boton.Enabled);
                // Read-only editors stay enabled (their text can still be selected).
                Assert.True(p.Texto.Enabled);
                Assert.True(((TextBox)p.Texto).ReadOnly);
                // With AutoCheck off, clicking the locked check box does not toggle it.
                Assert.False(p.Check.AutoCheck);

                // Passing true undoes the lock: ReadOnly is cleared, and the list and button are
                // enabled again.
                Bloquear(copia, p.Controls, true);
                Assert.All(editores, c => Assert.False(soloLectura(c), c.GetType().Name));
                Assert.True(p.Lista.Enabled);
                Assert.True(p.Boton.Enabled);
                Assert.False(((TextBox)p.Texto).ReadOnly);
            }
        }

        [Theory]
        [InlineData("006")]
        [InlineData("TareasComunes")]
        [InlineData("CommonTask")]
        public void Pickers_fill_from_a_table(string copia)
        {
            DataTable tabla = Tabla();
            using (Form f = new Form())
            {
                LookUpEdit lookup = new LookUpEdit();
                CheckedListBoxControl lista = new CheckedListBoxControl();
                CheckedComboBoxEdit combo = new CheckedComboBoxEdit();
                f.Controls.AddRange(new Control[] { lookup, lista, combo });
                // "006" calls the older library through the lanri006 alias. Any name other than
                // "006" and "CommonTask" uses TareasComunes.
                if (copia == "006")
                {
                    TC006.llenarLookUpEditDX(lookup, tabla, "id", "name");
                    TC006.fillchklistBoxDX(lista, tabla, "name", "id");
                    TC006.fillchkCombolistBoxDX(combo, tabla);
                }
                else if (copia == "CommonTask")
                {
                    CommonTask.llenarLookUpEditDX(lookup, tabla, "id", "name");
                    CommonTask.fillchklistBoxDX(lista, tabla, "name", "id");
                    CommonTask.fillchkCombolistBoxDX(combo, tabla);
                }
                else
                {
                    TareasComunes.llenarLookUpEditDX(lookup, tabla, "id", "name");
                    TareasComunes.fillchklistBoxDX(lista, tabla, "name", "id");
                    TareasComunes.fillchkCombolistBoxDX(combo, tabla);
                }

                // The lookup keeps the same DataTable instance as its data source.
                Assert.Same(tabla, lookup.Properties.DataSource);
                Assert.Equal(new[] { "Acero", "Cobre", "Zinc" }, lookup.Items.Cast<object>().Select(lookup.GetItemText));
                // Index 2 is the "Zinc" row, whose id is 12.
                lookup.SelectedIndex = 2;
                Assert.Equal(12, lookup.EditValue);
                lookup.EditValue = 7;
                Assert.Equal("Acero", lookup.Text);

                // fillchklistBoxDX takes the display column before the value column, the reverse
                // of llenarLookUpEditDX. So index 1 shows "Cobre" and gives 9.
                Assert.Equal(new[] { "Acero", "Cobre", "Zinc" }, lista.Items.Cast<object>().Select(lista.GetItemText));
                lista.SelectedIndex = 1;
                Assert.Equal(9, lista.SelectedValue);

                // The combo takes no column names: its items are the values of the "commodity"
                // column, in row order.
                Assert.Equal(new object[] { "STEEL", "COPPER", "ZINC" }, combo.Properties.Items.Cast<object>());
            }
        }

        [Fact]
        public void Combo_fill_needs_a_commodity_column()
        {
            DataTable tabla = new DataTable();
            tabla.Columns.Add("name", typeof(string));
            tabla.Rows.Add("Acero");
            // A table without a "commodity" column makes each of the three copies throw
            // ArgumentException.
            Assert.Throws<ArgumentException>(() => TareasComunes.fillchkCombolistBoxDX(new CheckedComboBoxEdit(), tabla));
            Assert.Throws<ArgumentException>(() => CommonTask.fillchkCombolistBoxDX(new CheckedComboBoxEdit(), tabla));
            Assert.Throws<ArgumentException>(() => TC006.fillchkCombolistBoxDX(new CheckedComboBoxEdit(), tabla));
        }
    }
}
