/*
 * Maps a horizontal TextAlignment or a VerticalAlignment value to the name of the matching ribbon
 * bar item, in one direction only. Convert tries the horizontal type first, then the vertical one.
 * It returns null for any other value, including null.
 */
namespace DevExpress.Xpf.Reports.UserDesigner.Native
{
    using System;
    using System.Windows;
    using System.Windows.Data;
    using System.Globalization;
    public class TextAlignmentToBarItemNameConverter : IValueConverter {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture) {
            // The as-cast to a nullable enum gives null unless the boxed value is exactly a
            // TextAlignment, so a VerticalAlignment falls through to the next check.
            Nullable<TextAlignment> horizontalAlignment = value as Nullable<TextAlignment>;
            if(horizontalAlignment != null) {
                return ConvertHorizontalAlignment(horizontalAlignment.Value);
            }
            Nullable<VerticalAlignment> verticalAlignment = value as Nullable<VerticalAlignment>;
            if(verticalAlignment != null) {
                return ConvertVerticalAlignment(verticalAlignment.Value);
            }
            return null;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture) {
            throw new NotSupportedException();
        }
        object ConvertVerticalAlignment(VerticalAlignment alignment) {
            switch(alignment) {
                case VerticalAlignment.Top:
                    return "DevExpress_Xpf_Reports_Ribbon_bTextAlignTop";
                case VerticalAlignment.Center:
                    return "DevExpress_Xpf_Reports_Ribbon_bTextAlignMiddle";
                case VerticalAlignment.Bottom:
                    return "DevExpress_Xpf_Reports_Ribbon_bTextAlignBottom";
                // VerticalAlignment.Stretch has no bar item and maps to null.
                default:
                    return null;
            }
        }
        object ConvertHorizontalAlignment(TextAlignment alignment) {
            switch(alignment) {
                case TextAlignment.Left:
                    return "DevExpress_Xpf_Reports_Ribbon_bTextAlignLeft";
                case TextAlignment.Right:
                    return "DevExpress_Xpf_Reports_Ribbon_bTextAlignRight";
                case TextAlignment.Center:
                    return "DevExpress_Xpf_Reports_Ribbon_bTextAlignCenter";
                case TextAlignment.Justify:
                    return "DevExpress_Xpf_Reports_Ribbon_bTextAlignJustify";
                // Every defined TextAlignment value has a case, so only an out-of-range value cast
                // to the enum reaches this throw.
                default:
                    throw new InvalidOperationException();
            }
        }
    }
    /// <summary>
    /// Lets XAML create the converter through a MarkupExtension subclass.
    /// </summary>
    public class TextAlignmentToBarItemNameConverterExtension : MarkupExtension<TextAlignmentToBarItemNameConverter> { }
}
