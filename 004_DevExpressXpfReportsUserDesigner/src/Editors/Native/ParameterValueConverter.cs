/*
 * Converts three bound values into an editor's EditValue: the raw value, the parameter Type and a
 * multi-value flag. It returns null while any binding is unresolved and passes through values that
 * are already of the type. Other single values are converted through ParameterValueProcessor, and
 * the raw value is kept whenever conversion fails.
 */
using System;
using System.Globalization;
using System.Linq;
using System.Windows;
using System.Windows.Data;
using DevExpress.Mvvm.Native;
using DevExpress.Xpf.Reports.UserDesigner.Native;

namespace DevExpress.Xpf.Reports.UserDesigner.Editors.Native {
    class ParameterValueConverter : IMultiValueConverter {
        public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture) {
            if(values.Any(x => x == DependencyProperty.UnsetValue))
                return null;
            object value = values[0];
            Type type = (Type)values[1];
            bool multiValue = (bool)values[2];
            if(type.IsInstanceOfType(value))
                return value;
            try {
                // Multi-value input is returned unconverted here; it is typed later by
                // ParameterValueProcessor when the parameter is created.
                return multiValue ? value : ParameterValueProcessor.ConverterValue(value, type, false);
            } catch {
                return value;
            }
        }

        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture) {
            // The array holds a single element, so only the first binding, the value, receives the
            // edited value.
            return new object[] { value };
        }
    }
}
