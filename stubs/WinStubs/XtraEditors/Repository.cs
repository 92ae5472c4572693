// Stand-in for the vendor editors' settings objects (what an editor exposes as Properties).
// Each editor owns one and applies its values to the WinForms control it derives from.
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Windows.Forms;
using DevExpress.XtraEditors.Controls;

namespace DevExpress.XtraEditors.Repository
{
    public partial class RepositoryItem : ISupportInitialize
    {
        bool readOnly;
        int initCount;

        // Raised with the name of the setting that changed; the owning editor applies it.
        internal event Action<string> Changed;

        public bool ReadOnly
        {
            get { return readOnly; }
            set { readOnly = value; OnChanged("ReadOnly"); }
        }

        protected void OnChanged(string name)
        {
            if (initCount == 0 && Changed != null)
                Changed(name);
        }

        public void BeginInit() { initCount++; }

        public void EndInit()
        {
            if (initCount > 0 && --initCount == 0)
                OnChanged(null);
        }
    }

    public partial class RepositoryItemTextEdit : RepositoryItem
    {
    }

    public partial class RepositoryItemMemoEdit : RepositoryItemTextEdit
    {
    }

    public partial class RepositoryItemDateEdit : RepositoryItemTextEdit
    {
    }

    public partial class RepositoryItemTokenEdit : RepositoryItemTextEdit
    {
    }

    public partial class RepositoryItemCheckEdit : RepositoryItem
    {
        string caption = string.Empty;
        CheckStyles checkStyle = CheckStyles.Standard;

        // The caption is the text the check box shows.
        public string Caption
        {
            get { return caption; }
            set { caption = value ?? string.Empty; OnChanged("Caption"); }
        }

        public CheckStyles CheckStyle
        {
            get { return checkStyle; }
            set { checkStyle = value; OnChanged("CheckStyle"); }
        }
    }

    public partial class RepositoryItemToggleSwitch : RepositoryItemCheckEdit
    {
    }

    public partial class MaskProperties
    {
        public string EditMask { get; set; }
    }

    public partial class RepositoryItemSpinEdit : RepositoryItem
    {
        decimal minValue;
        decimal maxValue;
        bool isFloatValue = true;

        public RepositoryItemSpinEdit()
        {
            Mask = new MaskProperties();
            Buttons = new EditorButtonCollection();
        }

        // While both limits are 0 the value is not bounded.
        public decimal MinValue
        {
            get { return minValue; }
            set { minValue = value; OnChanged("MinValue"); }
        }

        public decimal MaxValue
        {
            get { return maxValue; }
            set { maxValue = value; OnChanged("MaxValue"); }
        }

        // False keeps the value a whole number.
        public bool IsFloatValue
        {
            get { return isFloatValue; }
            set { isFloatValue = value; OnChanged("IsFloatValue"); }
        }

        public MaskProperties Mask { get; private set; }

        public EditorButtonCollection Buttons { get; private set; }
    }

    public partial class RepositoryItemCalcEdit : RepositoryItemSpinEdit
    {
    }

    public partial class RepositoryItemLookUpEdit : RepositoryItem
    {
        string displayMember = string.Empty;
        string valueMember = string.Empty;
        object dataSource;

        public string DisplayMember
        {
            get { return displayMember; }
            set { displayMember = value ?? string.Empty; OnChanged("DisplayMember"); }
        }

        public string ValueMember
        {
            get { return valueMember; }
            set { valueMember = value ?? string.Empty; OnChanged("ValueMember"); }
        }

        public object DataSource
        {
            get { return dataSource; }
            set { dataSource = value; OnChanged("DataSource"); }
        }
    }

    public partial class RepositoryItemCheckedComboBoxEdit : RepositoryItem
    {
        // The owning editor's list: items added here are the ones it shows.
        public ComboBox.ObjectCollection Items { get; internal set; }
    }
}
