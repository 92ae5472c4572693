/*
 * A multi-value converter usable directly as a markup extension, because ProvideValue returns the
 * instance itself. It computes a non-negative GridLength and converts in one direction only.
 */
namespace DevExpress.Xpf.Diagram.Native {
    using System;
    using System.Windows;
    using System.Windows.Data;
    using System.Windows.Markup;

    public class RadioButtonAlignmentConverter : MarkupExtension, IMultiValueConverter {
        public override object ProvideValue(IServiceProvider serviceProvider) {
            return this;
        }
        public object Convert(object[] values, Type targetType, object parameter, System.Globalization.CultureInfo culture) {
            // Computes values[0] - values[1] + values[2].Left + parameter, clamped at zero: 100 -
            // 80 + 5 + 10 gives GridLength(35), while 50 - 80 + 5 + 0 gives 0. Parameter is parsed
            // with the current culture.
            var offset = (double)values[0] - (double)values[1] + ((Thickness)values[2]).Left + Double.Parse(parameter.ToString());
            return new GridLength(offset > 0 ? offset : 0);
        }
        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, System.Globalization.CultureInfo culture) {
            throw new NotSupportedException();
        }
    }

}
