// Stand-in for the vendor's remaining editors and message box: CheckedListBoxControl is a
// CheckedListBox, SimpleButton a Button, RadioGroup a Panel of radio buttons, XtraMessageBox
// shows a MessageBox (or takes the answer from its Answer hook when one is set).
using System;
using System.Windows.Forms;

namespace DevExpress.XtraEditors
{
    public partial class CheckedListBoxControl : CheckedListBox
    {
        public CheckedListBoxControl()
        {
            // Lets the list fill from its data source before the editor sits on a form.
            BindingContext = new BindingContext();
        }
    }

    public partial class SimpleButton : Button
    {
    }

    public partial class RadioGroup : Panel
    {
        bool readOnly;

        // A read-only group keeps its choice: its radio buttons stop reacting to clicks.
        public bool ReadOnly
        {
            get { return readOnly; }
            set
            {
                readOnly = value;
                foreach (Control control in Controls)
                {
                    RadioButton radio = control as RadioButton;
                    if (radio != null)
                        radio.AutoCheck = !value;
                }
            }
        }
    }

    public static partial class XtraMessageBox
    {
        // When set, it gives the answer instead of the box being shown (lets a program without a
        // user, such as a test run, answer the question).
        public static Func<string, string, MessageBoxButtons, DialogResult> Answer { get; set; }

        public static DialogResult Show(string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon)
        {
            if (Answer != null)
                return Answer(text, caption, buttons);
            return MessageBox.Show(text, caption, buttons, icon);
        }
    }
}
