/*
 * Diagram item for a line control. It passes false to the base constructor, as the gauge and page
 * info items do. Its default style key is overridden per type, and its icon is the toolbox line
 * image.
 */
using System.Windows;
using DevExpress.Mvvm.POCO;
using DevExpress.Xpf.Core;
using DevExpress.Xpf.Diagram;
using DevExpress.XtraReports.Design;
using DevExpress.XtraReports.UI;
using DevExpress.Mvvm.UI.Native;

namespace DevExpress.Xpf.Reports.UserDesigner.XRDiagram {
	public class XRLineDiagramItem : SimpleXRControlDiagramItem {
		public XRLineDiagramItem(): base(false) { }
		static XRLineDiagramItem() {
			DependencyPropertyRegistrator<XRLineDiagramItem>.New().OverrideDefaultStyleKey();
		}
		public override System.Windows.Media.ImageSource Icon {
			get { return DXImageHelper.GetImageSource("Images/Toolbox Items/LineItem_16x16.png"); }
		}
	}
}
