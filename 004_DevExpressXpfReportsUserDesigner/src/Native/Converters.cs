/*
 * Provides WPF value converters for the designer. One maps a field-list node to an icon by the
 * kind of data it holds and falls back to an Unknown icon when none is embedded. The other turns a
 * watermark into display text. Both are one-way, and ConvertBack throws.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Windows.Data;
using DevExpress.Xpf.Reports.UserDesigner.FieldList;
using DevExpress.Utils;
using System.Windows.Media;
using DevExpress.Data.Browsing.Design;
using DevExpress.Xpf.Core.Native;
using DevExpress.Xpf.Reports.UserDesigner.XRDiagram.Native;
using DevExpress.XtraPrinting.Design;

namespace DevExpress.Xpf.Reports.UserDesigner.Native {
	public class TypeSpecificsToImageSourceConverter : IValueConverter {
		const string iconPathTemplate = @"Images/DataPicker/{0}.png";
		public object Convert(object value, Type targetType, object parameter, CultureInfo culture) {
			// Any value other than a FieldListNodeBase yields no image.
			FieldListNodeBase node = value as FieldListNodeBase;
			if(node == null)
				return null;
			return GetImageSource(GetDisplayTypeSpecifics(node));
		}
		/// <summary>
		/// Maps plain data types to the icon variants used for them. The lookup applies to every
		/// node whose type is a key.
		/// </summary>
		static readonly Dictionary<TypeSpecifics, TypeSpecifics> calcFieldTypeSpecificsMap;
		static TypeSpecificsToImageSourceConverter() {
			calcFieldTypeSpecificsMap = new Dictionary<TypeSpecifics, TypeSpecifics>();
			calcFieldTypeSpecificsMap.Add(TypeSpecifics.Date, TypeSpecifics.CalcFieldDate);
			calcFieldTypeSpecificsMap.Add(TypeSpecifics.Decimal, TypeSpecifics.CalcFieldDecimal);
			calcFieldTypeSpecificsMap.Add(TypeSpecifics.Double, TypeSpecifics.CalcFieldFloatingPoint);
			calcFieldTypeSpecificsMap.Add(TypeSpecifics.String, TypeSpecifics.CalcFieldString);
			calcFieldTypeSpecificsMap.Add(TypeSpecifics.Float, TypeSpecifics.CalcFieldFloat);
			calcFieldTypeSpecificsMap.Add(TypeSpecifics.Int, TypeSpecifics.CalcFieldInt);
		}
		TypeSpecifics GetDisplayTypeSpecifics(FieldListNodeBase node) {
			// Booleans show the generic Value icon unless the node is a data-source node. A
			// Boolean data-source node falls through unchanged, since Boolean is not a map key.
			if(node.TypeSpecifics == TypeSpecifics.Boolean && !node.IsDataSourceNode)
				return TypeSpecifics.Value;
			if(calcFieldTypeSpecificsMap.ContainsKey(node.TypeSpecifics))
				return calcFieldTypeSpecificsMap[node.TypeSpecifics];
			return node.TypeSpecifics;
		}
		ImageSource GetImageSource(TypeSpecifics typeSpecifics) {
			// The enum name fills the path template. For example, Int maps to CalcFieldInt and
			// gives Images/DataPicker/CalcFieldInt.png. If that resource is missing from the
			// assembly, the Unknown icon path is used instead.
			bool isIconAvailable = AssemblyHelper.GetResourceStream(typeof(FieldListDataSource).Assembly, string.Format(iconPathTemplate, typeSpecifics), true) != null;
			return ImageSourceHelper.GetImageSource(AssemblyHelper.GetResourceUri(typeof(FieldListDataSource).Assembly, string.Format(iconPathTemplate, isIconAvailable ? typeSpecifics : TypeSpecifics.Unknown)));
		}
		public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture) {
			throw new NotSupportedException();
		}
	}
	/// <summary>
	/// Lets XAML create the converter inline as a markup extension.
	/// </summary>
	public class TypeSpecificsToImageSourceConverterExtension : MarkupExtension<TypeSpecificsToImageSourceConverter> {

	}
	public class WatermarkDisplayNameConverter : IValueConverter {
		public object Convert(object value, Type targetType, object parameter, CultureInfo culture) {
			// A new WatermarkConverter is created for every conversion.
			return new WatermarkConverter().ConvertToString(value);
		}
		public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture) {
			throw new NotSupportedException();
		}
	}
}
