/*
 * Builds the editor for a parameter's default value from its Type and MultiValue flag. Both values
 * choose the editor template. The editor's EditValue is bound through ParameterValueConverter to
 * DefaultValue, Type and MultiValue, resolved against the editor's inherited DataContext. Because
 * Convert returns a new editor, any change to Type or MultiValue replaces the whole editor rather
 * than re-typing the existing one.
 */
using System;
using System.Globalization;
using System.Linq;
using System.Windows;
using System.Windows.Data;
using System.Windows.Markup;
using DevExpress.Xpf.Core.Native;
using DevExpress.Xpf.Editors;
using DevExpress.Xpf.Reports.UserDesigner.Native;

namespace DevExpress.Xpf.Reports.UserDesigner.Editors.Native {
    public class ParameterValueEditorConverter : IMultiValueConverter {
        #region IMultiValueConverter Members

        public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture) {
            // Returns no editor until both inputs are resolved, so the casts below never see
            // UnsetValue.
            if(values.Any(x => x == DependencyProperty.UnsetValue))
                return null;
            Type type = (Type)values[0];
            bool multiValue = (bool)values[1];
            // The multi-value flag takes part in template lookup, so toggling it can switch to a
            // different kind of editor for the same type.
            DataTemplate template = ParameterTemplateFinder.FindTemplate(type, multiValue);
            BaseEdit editor = TemplateHelper.LoadFromTemplate<BaseEdit>(template);
            if(XtraPrinting.Native.PSNativeMethods.IsNumericalType(type)) {
                editor.EditValueType = type;
            }
            // The inner bindings have no Source, so they resolve against whatever DataContext the
            // loaded editor ends up with.
            MultiBinding valueBinding = new MultiBinding() {
                Converter = new ParameterValueConverter(),
                UpdateSourceTrigger = UpdateSourceTrigger.PropertyChanged,
            };
            valueBinding.Bindings.Add(new Binding() {
                Path = new PropertyPath("DefaultValue"),
                ValidatesOnDataErrors = true,
            });
            valueBinding.Bindings.Add(new Binding() {
                Path = new PropertyPath("Type"),
            });
            // Unlike the look-up editor, the real MultiValue flag is bound here, so multi-value
            // defaults reach the editor unconverted.
            valueBinding.Bindings.Add(new Binding() {
                Path = new PropertyPath("MultiValue"),
            });
            editor.SetBinding(BaseEdit.EditValueProperty, valueBinding);
            return editor;
        }

        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture) {
            throw new NotSupportedException();
        }

        #endregion
    }

    public class ParameterValueEditorConverterExtension : MarkupExtension {
        public override object ProvideValue(IServiceProvider serviceProvider) {
            return new ParameterValueEditorConverter();
        }
    }
}
