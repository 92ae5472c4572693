/*
 * Exposes a calculated field's DataSource, DataMember and DisplayName as editable properties of
 * its diagram item that notify on change. InitializeCore looks each property up by reflection on
 * the wrapped object. Where it is found, it builds a property model that reads through reflection,
 * writes through a typed assignment, and raises this item's PropertyChanged when the value
 * changes. GetEditableProperties then injects all three into the base list used by the property
 * grid.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Media;
using DevExpress.Mvvm.Native;
using DevExpress.Xpf.Diagram;
using DevExpress.Xpf.Diagram.Themes;
using DevExpress.Xpf.Reports.UserDesigner.Native;
using DevExpress.XtraReports.UI;

namespace DevExpress.Xpf.Reports.UserDesigner.XRDiagram
{
    public class CalculatedFieldDiagramItem : XRComponentDiagramItem
    {
        /// <summary>
        /// This stays null when the wrapped object's runtime type lacks a property of that name.
        /// The public accessors go through With and Do so that a null model is tolerated.
        /// </summary>
        private XRPropertyModel<object> dataSourceProperty;
        private XRPropertyModel<string> dataMemberProperty;
        private XRPropertyModel<string> displayNameProperty;
        public override ImageSource Icon
        {
            get { return ReportDesignerImageLoader.GetImageSource("ReportExplorer16x16/Component"); }
        }

        [ParenthesizePropertyName(true)]
        public object DataSource
        {
            get { return dataSourceProperty.With(x => x.Value); }
            set { dataSourceProperty.Do(x => x.Value = value); }
        }

        public string DataMember
        {
            get { return dataMemberProperty.With(x => x.Value); }
            set { dataMemberProperty.Do(x => x.Value = value); }
        }

        public string DisplayName
        {
            get { return displayNameProperty.With(x => x.Value); }
            set { displayNameProperty.Do(x => x.Value = value); }
        }

        protected override void InitializeCore()
        {
            base.InitializeCore();
            // These locals shadow the fields of the same names, so the lambdas below capture the
            // reflected PropertyInfo and not the model. A property missing on the runtime type
            // just skips its model.
            var dataSourceProperty = XRObject.GetType().GetProperty("DataSource");
            var dataMemberProperty = XRObject.GetType().GetProperty("DataMember");
            var displayNameProperty = XRObject.GetType().GetProperty("DisplayName");
            if (dataSourceProperty != null)
            {
                this.dataSourceProperty = XRPropertyModel.Create(()=>this,
                    "DataSource",
                    () => dataSourceProperty.GetValue(XRObject, null),
                    x => ((DataContainerComponent) XRObject).DataSource = x,
                    XRObject);
                this.dataSourceProperty.ValueChanged += (s, e) => RaisePropertyChanged(() => DataSource);
            }
            if (dataMemberProperty != null)
            {
                this.dataMemberProperty = XRPropertyModel.Create(() => this,
                    "DataMember",
                    () => (string)dataMemberProperty.GetValue(XRObject, null),
                    x => ((DataContainerComponent)XRObject).DataMember = x,
                    XRObject);
                this.dataMemberProperty.ValueChanged += (s, e) => RaisePropertyChanged(() => DataMember);
            }
            if (displayNameProperty != null)
            {
                this.displayNameProperty = XRPropertyModel.Create(() => this,
                    "DisplayName",
                    () => (string)displayNameProperty.GetValue(XRObject, null),
                    x => XRObject.DisplayName = x,
                    XRObject);
                this.displayNameProperty.ValueChanged += (s, e) => RaisePropertyChanged(() => DisplayName);
            }
        }

        protected override IEnumerable<PropertyDescriptor> GetEditableProperties() {
            return base.GetEditableProperties().InjectProperty(this, x => x.DataSource).InjectProperty(this, x => x.DataMember).InjectProperty(this, x => x.DisplayName);
        }
        /// <summary>
        /// Hides the base property with a CalculatedField cast, which InitializeCore and the
        /// setters rely on. The cast throws if the item wraps a different type.
        /// </summary>
        public new CalculatedField XRObject {
            get { return (CalculatedField)base.XRObject; }
        }
    }
}
