/*
 * Diagram item for a gauge control. Like the line and page info items, it passes false to the base
 * constructor. Its style key is overridden for per-type theming, and its icon comes from the
 * gauges image set.
 */
using System.Windows;
using DevExpress.Mvvm.POCO;
using DevExpress.Xpf.Core;
using DevExpress.Xpf.Diagram;
using DevExpress.XtraReports.UI;
using DevExpress.Mvvm.UI.Native;

namespace DevExpress.Xpf.Reports.UserDesigner.XRDiagram {
	public class XRGaugeDiagramItem : SimpleXRControlDiagramItem {
		public XRGaugeDiagramItem(): base(false) { }
		static XRGaugeDiagramItem() {
			DependencyPropertyRegistrator<XRGaugeDiagramItem>.New().OverrideDefaultStyleKey();
		}
		public override System.Windows.Media.ImageSource Icon {
			get { return DXImageHelper.GetImageSource("Images/Gauges/GaugeStyleFullCircular_16x16.png"); }
		}
	}
}
