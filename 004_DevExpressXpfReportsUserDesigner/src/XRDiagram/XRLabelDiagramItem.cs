/*
 * Diagram item for a label control. It passes true to the base constructor, as the barcode,
 * checkbox and zip code items do. Its default style key is overridden per type, and its icon is
 * the toolbox label image.
 */
using System.Windows;
using DevExpress.Mvvm.POCO;
using DevExpress.Xpf.Core;
using DevExpress.Xpf.Diagram;
using DevExpress.XtraReports.Design;
using DevExpress.XtraReports.UI;
using DevExpress.Mvvm.UI.Native;

namespace DevExpress.Xpf.Reports.UserDesigner.XRDiagram {
	public class XRLabelDiagramItem : SimpleXRControlDiagramItem {
		public XRLabelDiagramItem(): base(true) { }
		static XRLabelDiagramItem() {
			DependencyPropertyRegistrator<XRLabelDiagramItem>.New().OverrideDefaultStyleKey();
		}
		public override System.Windows.Media.ImageSource Icon {
			get { return DXImageHelper.GetImageSource("Images/Toolbox Items/Label_16x16.png"); }
		}
	}
}
