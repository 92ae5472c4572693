/*
 * Diagram item for a page info control. It passes false to the base constructor, like the gauge
 * and line items. Its default style key is overridden per type, and its icon is a toolbox image.
 */
using System.Windows;
using DevExpress.Mvvm.POCO;
using DevExpress.Xpf.Core;
using DevExpress.Xpf.Diagram;
using DevExpress.XtraReports.UI;
using DevExpress.Mvvm.UI.Native;

namespace DevExpress.Xpf.Reports.UserDesigner.XRDiagram {
	public class XRPageInfoDiagramItem : SimpleXRControlDiagramItem {
		public XRPageInfoDiagramItem(): base(false) { }
		static XRPageInfoDiagramItem() {
			DependencyPropertyRegistrator<XRPageInfoDiagramItem>.New().OverrideDefaultStyleKey();
		}
		public override System.Windows.Media.ImageSource Icon {
			get { return DXImageHelper.GetImageSource("Images/Toolbox Items/PageInfo_16x16.png"); }
		}
	}
}
