/*
 * Diagram item for a barcode control. Like the label, checkbox and zip code items, it passes true
 * to the base constructor, while gauge, line and page info pass false. It has its own style key
 * and a toolbox icon.
 */
using System.Windows;
using DevExpress.Mvvm.POCO;
using DevExpress.Xpf.Core;
using DevExpress.Xpf.Diagram;
using DevExpress.XtraReports.UI;
using DevExpress.Mvvm.UI.Native;

namespace DevExpress.Xpf.Reports.UserDesigner.XRDiagram {
	public class XRBarCodeDiagramItem : SimpleXRControlDiagramItem {
		public XRBarCodeDiagramItem(): base(true) { }
		static XRBarCodeDiagramItem() {
			DependencyPropertyRegistrator<XRBarCodeDiagramItem>.New().OverrideDefaultStyleKey();
		}
		public override System.Windows.Media.ImageSource Icon {
			get { return DXImageHelper.GetImageSource("Images/Toolbox Items/Barcode2_16x16.png"); }
		}
	}
}
