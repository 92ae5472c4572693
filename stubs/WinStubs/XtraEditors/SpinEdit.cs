// Stand-in for the vendor numeric editors: SpinEdit is a NumericUpDown bounded by
// Properties.MinValue/MaxValue; CalcEdit is a SpinEdit.
using System;
using System.Globalization;
using System.Windows.Forms;
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraEditors
{
    public partial class SpinEdit : NumericUpDown
    {
        readonly RepositoryItemSpinEdit properties;

        public SpinEdit()
        {
            properties = CreateProperties();
            properties.Changed += name => ApplyProperties();
            ApplyProperties();
        }

        protected virtual RepositoryItemSpinEdit CreateProperties()
        {
            return new RepositoryItemSpinEdit();
        }

        void ApplyProperties()
        {
            bool bounded = properties.MinValue != 0 || properties.MaxValue != 0;
            decimal min = bounded ? properties.MinValue : decimal.MinValue;
            decimal max = bounded ? Math.Max(properties.MaxValue, properties.MinValue) : decimal.MaxValue;
            // Widen first so that neither assignment conflicts with the other bound.
            Minimum = decimal.MinValue;
            Maximum = max;
            Minimum = min;
            DecimalPlaces = properties.IsFloatValue ? 2 : 0;
            base.ReadOnly = properties.ReadOnly;
        }

        public RepositoryItemSpinEdit Properties
        {
            get { return properties; }
        }

        public new bool ReadOnly
        {
            get { return properties.ReadOnly; }
            set { properties.ReadOnly = value; }
        }

        // Values outside the bounds are clamped to them.
        public new decimal Value
        {
            get { return base.Value; }
            set
            {
                if (!properties.IsFloatValue)
                    value = decimal.Truncate(value);
                base.Value = Math.Min(Maximum, Math.Max(Minimum, value));
            }
        }

        public object EditValue
        {
            get { return Value; }
            // A null or DBNull edit value becomes 0 in this stub, whereas the vendor editor keeps
            // null as its edit value.
            set { Value = value == null || value == DBNull.Value ? 0m : Convert.ToDecimal(value, CultureInfo.CurrentCulture); }
        }

        /// <summary>
        /// Only stored in this stub; the vendor editor applies the assigned controller's
        /// appearance.
        /// </summary>
        public object StyleController { get; set; }
    }

    public partial class CalcEdit : SpinEdit
    {
        protected override RepositoryItemSpinEdit CreateProperties()
        {
            return new RepositoryItemCalcEdit();
        }

        public new RepositoryItemCalcEdit Properties
        {
            get { return (RepositoryItemCalcEdit)base.Properties; }
        }
    }
}
