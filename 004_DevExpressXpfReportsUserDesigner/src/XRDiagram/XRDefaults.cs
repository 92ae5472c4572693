/*
 * Default WPF sizes for report controls of type T, converted with BoundsConverter from the
 * DefaultWidth and DefaultHeight of a throwaway T created and disposed once in the static
 * constructor.
 */
using System.Windows;
using DevExpress.Diagram.Core;
using DevExpress.XtraReports.UI;
using DevExpress.Xpf.Reports.UserDesigner.Native;

namespace DevExpress.Xpf.Reports.UserDesigner.XRDiagram {
	public static class XRDefaults<T> where T : XRControl, new() {
		static XRDefaults() {
			using(T control = new T()) {
				Size = BoundsConverter.ToSize(new System.Drawing.SizeF(control.DefaultWidth, control.DefaultHeight), MeasureUnits.Inches.Dpi);
			}
		}
		public static Size Size { get; private set; }
		public static Size GetBandWidthSize(XRDiagramControl diagramControl) {
			Size pageSize = diagramControl.PageSize;
			// The height stays T's default; for example, a page 800 wide with a right padding of
			// 20 gives a width of 780.
			return new Size(pageSize.Width - diagramControl.RightPadding, Size.Height);
		}
	}
}
