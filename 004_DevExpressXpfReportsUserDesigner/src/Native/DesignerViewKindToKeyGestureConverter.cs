/*
 * A WPF value converter that returns its KeyGesture text only while the bound document view kind
 * equals ExpectedViewKind, and null otherwise. The paired markup extension creates such a
 * converter inline in XAML.
 */
using System;
using System.Globalization;
using System.Windows.Data;
using System.Windows.Input;
using DevExpress.Xpf.Core;
using System.Windows.Markup;

namespace DevExpress.Xpf.Reports.UserDesigner.Native {
	public class DesignerViewKindToKeyGestureConverter : IValueConverter {
		public string KeyGesture { get; set; }
		public ReportDesignerDocumentViewKind ExpectedViewKind { get; set; }
		public object Convert(object value, Type targetType, object parameter, CultureInfo culture) {
			// An empty or null gesture yields null for every view kind.
			if(string.IsNullOrEmpty(KeyGesture)) return null;
			// The value is unboxed to ReportDesignerDocumentViewKind, so a null or differently
			// typed value throws here.
			if((ReportDesignerDocumentViewKind)value != ExpectedViewKind) return null;
			return KeyGesture;
		}
		public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture) {
			// One-way only; writing back from target to source throws.
			throw new NotSupportedException();
		}
	}
	public class DesignerViewKindToKeyGestureConverterExtension : MarkupExtension {
		public string KeyGesture { get; set; }
		public ReportDesignerDocumentViewKind ExpectedViewKind { get; set; }
		public override object ProvideValue(IServiceProvider serviceProvider) {
			// Each use of the extension produces its own converter carrying the two configured
			// values.
			return new DesignerViewKindToKeyGestureConverter { ExpectedViewKind = ExpectedViewKind, KeyGesture = KeyGesture };
		}
	}
}
