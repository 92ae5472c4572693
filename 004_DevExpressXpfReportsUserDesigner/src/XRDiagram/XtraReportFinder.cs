/*
 * Item finder that returns, on every call and without searching, the report given to its
 * constructor.
 */
using DevExpress.Diagram.Core.Native;
using DevExpress.XtraReports.UI;

namespace DevExpress.Xpf.Reports.UserDesigner.XRDiagram {
	public class XtraReportFinder : IItemFinder<XtraReport> {
		readonly XtraReport report;
		public XtraReportFinder(XtraReport report) {
			this.report = report;
		}
		XtraReport IItemFinder<XtraReport>.FindItem() {
			return report;
		}
	}
}
