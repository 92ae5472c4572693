/*
 * A markup extension that yields a PageSizeInfo for the PaperKind set in XAML, taking its
 * dimensions from PaperSizeCalculator.SelectedPaperSizeTable. Each evaluation creates a new
 * instance.
 */
using System;
using System.Drawing.Printing;
using DevExpress.Diagram.Core.Native;
using DevExpress.Xpf.Diagram;
using DevExpress.Xpf.Office.Internal;
using System.Windows.Markup;
namespace DevExpress.Xpf.Diagram.Native {
	public class RibbonPageSizeContentProviderExtension : MarkupExtension {
		static RibbonPageSizeContentProviderExtension() {
		}
		public override object ProvideValue(IServiceProvider serviceProvider) {
			return new PageSizeInfo(PaperKind, PaperSizeCalculator.SelectedPaperSizeTable[PaperKind]);
		}
		public PaperKind PaperKind { get; set; }
	}
}
