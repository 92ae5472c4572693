/*
 * Produces a localized hint string for a horizontal TextAlignment or a VerticalAlignment value.
 * Each text comes from ReportDesignerLocalizer by a string id chosen per value. Cases are checked
 * in order: horizontal first, then vertical, and null for anything else.
 */
using System;
using System.Windows;
using System.Windows.Data;
using System.Globalization;
using DevExpress.Xpf.Reports.UserDesigner.Localization;

namespace DevExpress.Xpf.Reports.UserDesigner.Native {
	public class TextAlignmentToHintConverter : IValueConverter {
		public object Convert(object value, Type targetType, object parameter, CultureInfo culture) {
			// An as-cast to a nullable enum gives null for null input or for any other boxed type,
			// so control falls through to the vertical check.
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
					return ReportDesignerLocalizer.GetString(ReportDesignerStringId.TextVerticalAlignment_Top_Hint);
				case VerticalAlignment.Center:
					return ReportDesignerLocalizer.GetString(ReportDesignerStringId.TextVerticalAlignment_Center_Hint);
				case VerticalAlignment.Bottom:
					return ReportDesignerLocalizer.GetString(ReportDesignerStringId.TextVerticalAlignment_Bottom_Hint);
				default:
					// Stretch is the one VerticalAlignment value without a hint, and it returns
					// null.
					return null;
			}
		}
		object ConvertHorizontalAlignment(TextAlignment alignment) {
			switch(alignment) {
				case TextAlignment.Left:
					return ReportDesignerLocalizer.GetString(ReportDesignerStringId.TextHorizontalAlignment_Left_Hint);
				case TextAlignment.Right:
					return ReportDesignerLocalizer.GetString(ReportDesignerStringId.TextHorizontalAlignment_Right_Hint);
				case TextAlignment.Center:
					return ReportDesignerLocalizer.GetString(ReportDesignerStringId.TextHorizontalAlignment_Center_Hint);
				case TextAlignment.Justify:
					return ReportDesignerLocalizer.GetString(ReportDesignerStringId.TextHorizontalAlignment_Justify_Hint);
				default:
					// All four TextAlignment members have cases, so only an undefined numeric
					// value cast to the enum reaches this throw.
					throw new InvalidOperationException();
			}
		}
	}
	/// <summary>
	/// Exposes the converter to XAML through a MarkupExtension subclass.
	/// </summary>
	public class TextAlignmentToHintConverterExtension : MarkupExtension<TextAlignmentToHintConverter> { }
}
