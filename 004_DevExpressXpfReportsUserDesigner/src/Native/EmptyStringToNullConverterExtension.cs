/*
 * Wraps EmptyStringToNullConverter in a MarkupExtension subclass for use in XAML.
 */
using System.Windows;
namespace DevExpress.Xpf.Reports.UserDesigner.Native {
	public class EmptyStringToNullConverterExtension : MarkupExtension<EmptyStringToNullConverter> {
	}
}
