/*
 * Diagram item for a zip code control. It passes true to the base constructor, like the label,
 * barcode and checkbox items. Its default style key is overridden per type, and its icon is a
 * toolbox image.
 */
using System.Windows;
using DevExpress.Mvvm.POCO;
using DevExpress.Xpf.Core;
using DevExpress.Xpf.Diagram;
using DevExpress.XtraReports.UI;
using DevExpress.Mvvm.UI.Native;

namespace DevExpress.Xpf.Reports.UserDesigner.XRDiagram {
	public class XRZipCodeDiagramItem : SimpleXRControlDiagramItem {
		public XRZipCodeDiagramItem(): base(true) { }
		static XRZipCodeDiagramItem() {
			DependencyPropertyRegistrator<XRZipCodeDiagramItem>.New().OverrideDefaultStyleKey();
		}
		public override System.Windows.Media.ImageSource Icon {
			get { return DXImageHelper.GetImageSource("Images/Toolbox Items/ZipCode_16x16.png"); }
		}
	}
}
