// Stand-in for the vendor check editors: CheckEdit is a CheckBox whose caption is its text;
// ToggleSwitch is a CheckEdit that is on while checked.
using System;
using System.Windows.Forms;
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraEditors
{
    public partial class CheckEdit : CheckBox
    {
        readonly RepositoryItemCheckEdit properties;

        public CheckEdit()
        {
            properties = CreateProperties();
            properties.Changed += ApplyProperties;
        }

        protected virtual RepositoryItemCheckEdit CreateProperties()
        {
            return new RepositoryItemCheckEdit();
        }

        void ApplyProperties(string name)
        {
            if (name == null || name == "Caption")
                base.Text = properties.Caption;
            // A read-only check box keeps its state when clicked.
            AutoCheck = !properties.ReadOnly;
        }

        public RepositoryItemCheckEdit Properties
        {
            get { return properties; }
        }

        public override string Text
        {
            get { return base.Text; }
            set
            {
                // The base constructor may set the text before the settings exist.
                if (properties == null)
                    base.Text = value;
                else
                    properties.Caption = value;
            }
        }

        public bool ReadOnly
        {
            get { return properties.ReadOnly; }
            set { properties.ReadOnly = value; }
        }

        public object EditValue
        {
            get { return Checked; }
            set { Checked = value != null && value != DBNull.Value && Convert.ToBoolean(value); }
        }

        public object StyleController { get; set; }
    }

    public partial class ToggleSwitch : CheckEdit
    {
        protected override RepositoryItemCheckEdit CreateProperties()
        {
            return new RepositoryItemToggleSwitch();
        }

        public new RepositoryItemToggleSwitch Properties
        {
            get { return (RepositoryItemToggleSwitch)base.Properties; }
        }

        public bool IsOn
        {
            get { return Checked; }
            set { Checked = value; }
        }
    }
}
