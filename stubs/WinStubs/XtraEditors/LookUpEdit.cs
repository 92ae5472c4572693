// Stand-in for the vendor list editors: LookUpEdit is a ComboBox bound through Properties
// (DataSource, DisplayMember, ValueMember); CheckedComboBoxEdit is a ComboBox whose
// Properties.Items are its items.
using System;
using System.Windows.Forms;
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraEditors
{
    public partial class LookUpEdit : ComboBox
    {
        readonly RepositoryItemLookUpEdit properties = new RepositoryItemLookUpEdit();

        public LookUpEdit()
        {
            DropDownStyle = ComboBoxStyle.DropDownList;
            // Lets the list fill from its data source before the editor sits on a form.
            BindingContext = new BindingContext();
            properties.Changed += ApplyProperties;
        }

        void ApplyProperties(string name)
        {
            if (name == null || name == "DisplayMember")
                DisplayMember = properties.DisplayMember;
            if (name == null || name == "ValueMember")
                ValueMember = properties.ValueMember;
            if (name == null || name == "DataSource")
                DataSource = properties.DataSource;
        }

        public RepositoryItemLookUpEdit Properties
        {
            get { return properties; }
        }

        public bool ReadOnly
        {
            get { return properties.ReadOnly; }
            set { properties.ReadOnly = value; }
        }

        object unlistedValue;

        // The value member of the selected row; a value no row holds selects nothing and is kept
        // as the value.
        public object EditValue
        {
            get
            {
                if (SelectedIndex < 0)
                    return unlistedValue;
                return string.IsNullOrEmpty(ValueMember) ? SelectedItem : FilterItemOnProperty(SelectedItem, ValueMember);
            }
            set
            {
                int index = -1;
                for (int i = 0; value != null && i < Items.Count; i++)
                {
                    object itemValue = string.IsNullOrEmpty(ValueMember) ? Items[i] : FilterItemOnProperty(Items[i], ValueMember);
                    if (Equals(itemValue, value) || (itemValue != null && Convert.ToString(itemValue) == Convert.ToString(value)))
                    {
                        index = i;
                        break;
                    }
                }
                unlistedValue = index < 0 ? value : null;
                SelectedIndex = index;
                // A bound list can take the first clear back from its binding; the second sticks.
                if (index < 0)
                    SelectedIndex = index;
            }
        }

        protected override void OnKeyPress(KeyPressEventArgs e)
        {
            if (ReadOnly)
                e.Handled = true;
            base.OnKeyPress(e);
        }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            if (ReadOnly)
            {
                e.Handled = true;
                e.SuppressKeyPress = true;
            }
            base.OnKeyDown(e);
        }

        protected override void OnDropDown(EventArgs e)
        {
            if (ReadOnly)
                DroppedDown = false;
            base.OnDropDown(e);
        }
    }

    public partial class CheckedComboBoxEdit : ComboBox
    {
        readonly RepositoryItemCheckedComboBoxEdit properties = new RepositoryItemCheckedComboBoxEdit();

        public CheckedComboBoxEdit()
        {
            properties.Items = Items;
        }

        public RepositoryItemCheckedComboBoxEdit Properties
        {
            get { return properties; }
        }
    }
}
