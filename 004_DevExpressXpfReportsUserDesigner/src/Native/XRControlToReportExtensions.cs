/*
 * Finds the report that owns a control, counting a detail report band as its own report. It then
 * finds the diagram container for that report: the root item for the root report, otherwise the
 * root factory's model for it. It returns null when the diagram has no root item.
 */
using DevExpress.Mvvm.Native;
using DevExpress.Xpf.Reports.UserDesigner.XRDiagram;
using DevExpress.XtraReports.UI;
namespace DevExpress.Xpf.Reports.UserDesigner.Native {
	public static class XRControlToReportExtensions {
		public static XtraReportBase GetReport(this XRControl control) {
			if (control is DetailReportBand)
				return (XtraReportBase)control;
			return control.Report;				
		}
		public static IXRDiagramContainer GetReport(this XRControlDiagramItem xrItem) {
			XtraReportDiagramItem rootItem = xrItem.GetXRDiagram().With(x => x.RootItem);
			if(rootItem == null) return null;
			XtraReportBase xtraReport = GetReport(xrItem.XRObject);
			if (xtraReport == rootItem.XRObject) return rootItem;
			if(xtraReport != rootItem.XRObject)
				return (IXRDiagramContainer)rootItem.Factory.GetModel(xtraReport);
			return rootItem;
		}
	}
}
