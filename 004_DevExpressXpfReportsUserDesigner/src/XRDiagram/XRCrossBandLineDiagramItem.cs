/*
 * Diagram item for a cross-band line control. It derives from XRCrossBandControlDiagramItem, as
 * the cross-band box does. Its static constructor overrides the default style key for per-type
 * theming, and its icon is a toolbox image.
 */
using System.Windows;
using DevExpress.Diagram.Core;
using DevExpress.Mvvm.POCO;
using DevExpress.Mvvm.UI.Native;
using DevExpress.Xpf.Core;
using DevExpress.Xpf.Diagram;
using DevExpress.XtraReports.Design;
using DevExpress.XtraReports.UI;

namespace DevExpress.Xpf.Reports.UserDesigner.XRDiagram {
	public class XRCrossBandLineDiagramItem : XRCrossBandControlDiagramItem {
		static XRCrossBandLineDiagramItem() {
			DependencyPropertyRegistrator<XRCrossBandLineDiagramItem>.New().OverrideDefaultStyleKey();
		}
		public override System.Windows.Media.ImageSource Icon {
			get { return DXImageHelper.GetImageSource("Images/Toolbox Items/CrossbandLine_16x16.png"); }
		}
	}
}
