/*
 * Inserts a table of contents control into the report diagram. DefaultAction creates the control
 * item and looks for an existing report header or footer band that accepts it. If none does, it
 * builds a new band of whichever of those two kinds is missing. When both kinds already exist but
 * neither accepts the control, it shows an error message box instead. Adding the band when needed
 * and then adding the control happen in one transaction that restores selection, and afterwards
 * the new control is selected.
 */
namespace DevExpress.Xpf.Reports.UserDesigner.XRDiagram {
	using System;
	using System.Linq;
	using System.Windows;
	using DevExpress.Diagram.Core;
	using DevExpress.Diagram.Core.Native;
	using DevExpress.Mvvm;
	using DevExpress.Xpf.Diagram;
	using DevExpress.Xpf.Reports.UserDesigner.Helpers;
	using DevExpress.XtraReports.UI;
	using DevExpress.XtraReports.Localization;

	public class XRTableOfContentsTool : XRControlTool<XRTableOfContents> {
		public XRTableOfContentsTool(XRDiagramControl diagram, Func<XRDiagramControl, Size> getSizeFunc) : base(diagram, getSizeFunc) { }

		public override void DefaultAction(IDiagramControl diagram) {
			var tableOfContents = (XRTableOfContentsDiagramItem)CreateItem(diagram, ItemUsage.Default);
			// Only ReportHeader and ReportFooter bands are candidates, and they are tried in
			// diagram item order.
			var targetBand = diagram.Items().OfType<BandDiagramItem>().Where(x => x.BandKind == BandKind.ReportHeader || x.BandKind == BandKind.ReportFooter).FirstOrDefault(x => x.XRObject.CanAddControl(typeof(XRTableOfContents), tableOfContents.XRObject));
			if (targetBand == null) {
				var kind = GetInsertBandKind(diagram);
				if (kind == null) {
					ShowError(diagram, ReportStringIdExtensions.GetString(ReportStringId.TOC_ErrorRequireBands));
					return;
				}
				// The new band comes from the diagram's item factory and is not yet in the
				// diagram; the transaction below adds it.
				targetBand =(BandDiagramItem)GetXRDiagram(diagram).ItemFactory(XtraReportBase.CreateBand(kind.Value));
			}
			SelectionActions.ExecuteWithSelectionRestore(diagram, (transaction) => {
				if(GetXRDiagram(diagram).RootItem.XRObject.Bands.CanAdd(targetBand.BandKind)) {
					AddRemoveActions.AddItem(transaction, targetBand, diagram.RootItem(), BandsOrderingHelper.GetOrderedBandIndex(GetXRDiagram(diagram).RootItem.XRObject, targetBand.XRObject));
				}
				AddRemoveActions.AddItem(transaction, tableOfContents, targetBand, null);
			}, addToTransaction: true);
			diagram.SelectItem(tableOfContents);
		}
		void ShowError(IDiagramControl diagram, string message) {
			IReportDesignerUI reportDesignerUI = ReportDesigner.GetDesigner(GetXRDiagram(diagram));
			reportDesignerUI.DoWithMessageBoxService(x => x.ShowMessage(message, ReportStringIdExtensions.GetString(ReportStringId.TOC_Messages_ErrorCaption), MessageButton.OK, MessageIcon.Error));
		}
		XRDiagramControl GetXRDiagram(IDiagramControl diagram) {
			// This cast throws if the diagram is not an XRDiagramControl.
			return (XRDiagramControl)diagram;
		}
		/// <summary>
		/// The header is preferred: with neither band present this returns ReportHeader, with only
		/// a header it returns ReportFooter, and with both it returns null.
		/// </summary>
		BandKind? GetInsertBandKind(IDiagramControl diagram) {
			var bands = diagram.Items().OfType<BandDiagramItem>().Where(x => x.BandKind == BandKind.ReportHeader || x.BandKind == BandKind.ReportFooter);
			if (!bands.Any(x => x.BandKind == BandKind.ReportHeader))
				return BandKind.ReportHeader;
			if (!bands.Any(x => x.BandKind == BandKind.ReportFooter))
				return BandKind.ReportFooter;
			return null;
		}
	}
}
