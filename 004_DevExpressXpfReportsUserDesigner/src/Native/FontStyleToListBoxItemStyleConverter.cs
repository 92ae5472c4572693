/*
 * Converts a System.Drawing.FontStyle into one of four styles for list box items: Regular, Bold,
 * Italic or Bold with Italic. Any other flags are dropped, and a null value gives Regular.
 */
namespace DevExpress.Xpf.Reports.UserDesigner.Native {
	using System;
	using System.Drawing;
	using System.Windows.Data;
	using System.Windows.Controls;
	using System.Windows;

	public class FontStyleToListBoxItemStyleConverter : System.Windows.Data.IValueConverter {
		#region IValueConverter Members

		public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture) {
			if(value != null) {
				System.Drawing.FontStyle fontStyle = (System.Drawing.FontStyle)value;
				// Only Bold and Italic are kept, so Bold with Underline becomes Bold.
				if (fontStyle.HasFlag(System.Drawing.FontStyle.Italic) && fontStyle.HasFlag(System.Drawing.FontStyle.Bold))
					return System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Italic;
				if (fontStyle.HasFlag(System.Drawing.FontStyle.Italic))
					return System.Drawing.FontStyle.Italic;
				if (fontStyle.HasFlag(System.Drawing.FontStyle.Bold))
					return System.Drawing.FontStyle.Bold;
			}
			return System.Drawing.FontStyle.Regular;
		}

		public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture) {
			// The value's text is parsed back, so "Bold, Italic" returns both flags.
			return (System.Drawing.FontStyle)Enum.Parse(typeof(System.Drawing.FontStyle), value.ToString());
		}

		#endregion
	}
}
