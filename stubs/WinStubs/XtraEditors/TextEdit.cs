// Stand-in for the vendor text editors: TextEdit is a TextBox; MemoEdit a multiline one;
// DateEdit holds a date as text; TokenEdit holds its tokens as text.
using System;
using System.Globalization;
using System.Windows.Forms;
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraEditors
{
    public partial class TextEdit : TextBox
    {
        readonly RepositoryItemTextEdit properties;

        public TextEdit()
        {
            properties = CreateProperties();
            properties.Changed += name => base.ReadOnly = properties.ReadOnly;
        }

        protected virtual RepositoryItemTextEdit CreateProperties()
        {
            return new RepositoryItemTextEdit();
        }

        public RepositoryItemTextEdit Properties
        {
            get { return properties; }
        }

        public new bool ReadOnly
        {
            get { return properties.ReadOnly; }
            set { properties.ReadOnly = value; }
        }

        public virtual object EditValue
        {
            // This stub always gives back the text as a string, whereas the vendor editor returns
            // the object last assigned, such as a number.
            get { return Text; }
            set { Text = value == null ? string.Empty : Convert.ToString(value, CultureInfo.CurrentCulture); }
        }

        /// <summary>
        /// Only stored in this stub; the vendor editor applies the assigned controller's
        /// appearance.
        /// </summary>
        public object StyleController { get; set; }
    }

    public partial class MemoEdit : TextEdit
    {
        public MemoEdit()
        {
            Multiline = true;
            ScrollBars = ScrollBars.Vertical;
        }

        protected override RepositoryItemTextEdit CreateProperties()
        {
            return new RepositoryItemMemoEdit();
        }

        public new RepositoryItemMemoEdit Properties
        {
            get { return (RepositoryItemMemoEdit)base.Properties; }
        }
    }

    public partial class DateEdit : TextEdit
    {
        protected override RepositoryItemTextEdit CreateProperties()
        {
            return new RepositoryItemDateEdit();
        }

        public new RepositoryItemDateEdit Properties
        {
            get { return (RepositoryItemDateEdit)base.Properties; }
        }

        // The value is the date the text holds, or null when the text is no date.
        public override object EditValue
        {
            get
            {
                DateTime date;
                if (DateTime.TryParse(Text, CultureInfo.CurrentCulture, DateTimeStyles.None, out date))
                    return date;
                return null;
            }
            set
            {
                if (value is DateTime)
                    Text = ((DateTime)value).ToString(CultureInfo.CurrentCulture);
                else
                    base.EditValue = value;
            }
        }
    }

    public partial class TokenEdit : TextEdit
    {
        protected override RepositoryItemTextEdit CreateProperties()
        {
            return new RepositoryItemTokenEdit();
        }

        public new RepositoryItemTokenEdit Properties
        {
            get { return (RepositoryItemTokenEdit)base.Properties; }
        }
    }
}
