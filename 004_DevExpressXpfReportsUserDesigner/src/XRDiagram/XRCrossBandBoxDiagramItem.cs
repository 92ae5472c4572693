/*
 * Holds the cross-band box diagram item, which sets its own style key and toolbox icon. It also
 * holds CrossBandControlHelper, which locates band diagram items. The helper either searches the
 * measured band tree under the diagram root by bounds, or maps a known Band object to its diagram
 * model through the report item's factory.
 */
using DevExpress.Data.Design;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Windows;
using DevExpress.Diagram.Core;
using DevExpress.Diagram.Core.InteractiveLayout;
using DevExpress.Diagram.Core.Native;
using DevExpress.Mvvm.POCO;
using DevExpress.Mvvm.UI.Native;
using DevExpress.Xpf.Bars;
using DevExpress.Xpf.Core;
using DevExpress.Xpf.Diagram;
using DevExpress.Mvvm;
using DevExpress.Mvvm.Native;
using DevExpress.Utils;
using DevExpress.Mvvm.UI;
using DevExpress.XtraReports.UI;
using DevExpress.XtraReports.Design;

namespace DevExpress.Xpf.Reports.UserDesigner.XRDiagram {
	public class XRCrossBandBoxDiagramItem : XRCrossBandControlDiagramItem {
		static XRCrossBandBoxDiagramItem() {
			DependencyPropertyRegistrator<XRCrossBandBoxDiagramItem>.New().OverrideDefaultStyleKey();
		}
		public override System.Windows.Media.ImageSource Icon {
			get { return DXImageHelper.GetImageSource("Images/Toolbox Items/CrossbandBox_16x16.png"); }
		}
	}
	static class CrossBandControlHelper {
		/// <summary>
		/// Returns the last matching band in enumeration order, or the last band overall if none
		/// match. The result is null only when no band qualifies.
		/// </summary>
		public static BandDiagramItem FindBandDiagramItem(XRDiagramRoot root, Func<Rect, bool> boundsCondition, IMeasuredDiagram measuredDiagram) {
			// The search descends recursively into bands nested inside bands. It skips bands with
			// no owner and detail report bands, so neither can be returned.
			IEnumerable<BandDiagramItem> bands = root.DesiredNestedItems(measuredDiagram).OfType<BandDiagramItem>()
				.Flatten(x => x.DesiredNestedItems(measuredDiagram).OfType<BandDiagramItem>()).Where(x => ((IDiagramItem)x).Owner() != null && x.BandKind != BandKind.DetailReport);
			BandDiagramItem band = bands.LastOrDefault(x => boundsCondition(x.ActualDiagramBounds()));
			// Falling back to the last band lets the caller get a band even when no bounds pass
			// the condition.
			return band != null ? band : bands.LastOrDefault();
		}
		/// <summary>
		/// Looks up the diagram model that the report item's factory holds for the given band. The
		/// result is cast directly to BandDiagramItem.
		/// </summary>
		public static BandDiagramItem FindBandDiagramItemByBand(XRDiagramRoot root, Band band) {
			XtraReportDiagramItem xtraReportDiagramItem = XRModelBase.GetXRModel(root) as XtraReportDiagramItem;
			return (BandDiagramItem)xtraReportDiagramItem.Factory.GetModel(band);
		}
	}
}
