/*
 * Adds an inheritable attached TextAlignment property that copies each new value it takes on an
 * element into TextBlock.TextAlignment on that same element.
 */
using System.Windows;
using System.Windows.Controls;

namespace DevExpress.Xpf.Diagram {
	public static class TextProperties {
		public static TextAlignment GetTextAlignment(DependencyObject obj) {
			return (TextAlignment)obj.GetValue(TextAlignmentProperty);
		}
		public static void SetTextAlignment(DependencyObject obj, TextAlignment value) {
			obj.SetValue(TextAlignmentProperty, value);
		}
		static void OnChanged(DependencyObject d, DependencyPropertyChangedEventArgs e) {
			TextBlock.SetTextAlignment(d, (TextAlignment)e.NewValue);
		}
		public static readonly DependencyProperty TextAlignmentProperty =
			DependencyProperty.RegisterAttached("TextAlignment", typeof(TextAlignment), typeof(TextProperties),
												new FrameworkPropertyMetadata(TextBlock.TextAlignmentProperty.DefaultMetadata.DefaultValue, FrameworkPropertyMetadataOptions.Inherits, OnChanged));
	}
}
