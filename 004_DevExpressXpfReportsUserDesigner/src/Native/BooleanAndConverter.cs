/*
 * Combines the bound values with a logical AND for multi-bindings. Any null, unset or non-bool
 * value makes the result false, and converting back is not supported.
 */
using System;
using System.Windows;
using System.Windows.Data;
using System.Globalization;
using System.Linq;
namespace DevExpress.Xpf.Reports.UserDesigner.Native {
	public class BooleanAndConverter : IMultiValueConverter {
		public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture) {
			if (values.Any(x => x == null || x == DependencyProperty.UnsetValue || x.GetType() != typeof(bool)))
				return false;
			// An empty values array passes the check above and returns true, because no value is
			// false.
			return !values.Cast<bool>().Any(x => !x);
		}
		public object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture) {
			throw new NotSupportedException();
		}
	}
	public class BooleanAndConverterExtension : MarkupExtension<BooleanAndConverter> { }
}
