/*
 * Builds the editor for one look-up value of a parameter from the parameter's Type. The Type picks
 * a single-value editor template through ParameterTemplateFinder. The editor's EditValue is then
 * bound through ParameterValueConverter to the row's value, the view data context's Type and a
 * constant false multi-value flag. The markup extension lets XAML create the converter inline.
 */
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;
using System.Windows.Markup;
using DevExpress.Xpf.Core.Native;
using DevExpress.Xpf.Editors;
using DevExpress.Xpf.Reports.UserDesigner.Native;

namespace DevExpress.Xpf.Reports.UserDesigner.Editors.Native {
    public class ParameterLookUpValueEditorConverter : IValueConverter {
        #region IValueConverter Members

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture) {
            // The bound value must be a Type, since the cast throws on anything else.
            Type type = (Type)value;
            DataTemplate template = ParameterTemplateFinder.FindTemplate(type, false);
            BaseEdit editor = TemplateHelper.LoadFromTemplate<BaseEdit>(template);
            if(XtraPrinting.Native.PSNativeMethods.IsNumericalType(type)) {
                editor.EditValueType = type;
            }
            MultiBinding binding = new MultiBinding() {
                Converter = new ParameterValueConverter(),
                UpdateSourceTrigger = UpdateSourceTrigger.PropertyChanged,
            };
            // With ValidatesOnDataErrors, errors the row source reports through IDataErrorInfo are
            // shown on the editor.
            binding.Bindings.Add(new Binding() {
                Path = new PropertyPath("RowData.Row.Value"),
                ValidatesOnDataErrors = true,
            });
            binding.Bindings.Add(new Binding() {
                Path = new PropertyPath("RowData.View.DataContext.Type"),
            });
            // The constant false fills the converter's multi-value slot, so each look-up value is
            // converted as a single value of the parameter type even when the parameter itself is
            // multi-value.
            binding.Bindings.Add(new Binding() {
                Source = false,
                Mode = BindingMode.OneWay,
            });
            editor.SetBinding(BaseEdit.EditValueProperty, binding);
            return editor;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture) {
            // Only one-way use is supported; the editor writes values through its own EditValue
            // binding instead.
            throw new NotSupportedException();
        }

        #endregion
    }

    public class ParameterLookUpValueEditorConverterExtension : MarkupExtension {
        public override object ProvideValue(IServiceProvider serviceProvider) {
            return new ParameterLookUpValueEditorConverter();
        }
    }
}
