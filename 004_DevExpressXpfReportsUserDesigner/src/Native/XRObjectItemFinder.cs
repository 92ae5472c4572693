/*
 * Finds an XR object in two steps: first it finds its diagram item again, then it returns the
 * object that item wraps. That is XRObjectBase for the report item and XRObject for any other
 * item. The constructor accepts only diagram items implementing IXRDiagramItem.
 */
using DevExpress.Diagram.Core;
using DevExpress.Diagram.Core.Native;
using DevExpress.Utils;
using DevExpress.Xpf.Reports.UserDesigner.XRDiagram;
namespace DevExpress.Xpf.Reports.UserDesigner.Native {
	public class XRObjectItemFinder<T> : IItemFinder<T> {
		readonly DiagramItemFinder itemFinder;
		public XRObjectItemFinder(IDiagramItem diagramItem) {
			Guard.ArgumentNotNull(diagramItem, "diagramItem");
			if (!(diagramItem is IXRDiagramItem))
				throw new System.ArgumentException("Diagram item should implement IXRDiagramItem interface", "diagramItem");
			itemFinder = diagramItem.GetFinder();
		}
		public T FindItem() {
			IDiagramItem item = itemFinder.FindItem();
			XtraReportDiagramItem xrReport = item as XtraReportDiagramItem;
			if (xrReport != null) return (T)xrReport.XRObjectBase;
			// Any item that is not the report model is cast to XRDiagramItem, so an item of
			// another kind throws here.
			XRDiagramItem xrItem = (XRDiagramItem)item;
			return (T)xrItem.XRObject;
		}
	}
}
