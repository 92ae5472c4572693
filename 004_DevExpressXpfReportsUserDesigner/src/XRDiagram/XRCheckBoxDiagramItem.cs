/*
 * Diagram item for a checkbox control. It passes true to the base constructor, as the barcode and
 * label items do. Its style key is overridden per type, and its icon comes from the toolbox image
 * set.
 */
using System.Windows;
using DevExpress.Mvvm.POCO;
using DevExpress.Xpf.Core;
using DevExpress.Xpf.Diagram;
using DevExpress.XtraReports.UI;
using DevExpress.Mvvm.UI.Native;

namespace DevExpress.Xpf.Reports.UserDesigner.XRDiagram {
	public class XRCheckBoxDiagramItem : SimpleXRControlDiagramItem {
		public XRCheckBoxDiagramItem(): base(true) { }
		static XRCheckBoxDiagramItem() {
			DependencyPropertyRegistrator<XRCheckBoxDiagramItem>.New().OverrideDefaultStyleKey();
		}
		public override System.Windows.Media.ImageSource Icon {
			get { return DXImageHelper.GetImageSource("Images/Toolbox Items/CheckBox2_16x16.png"); }
		}
	}
}
