/*
 * Diagram item for a report control style component that only supplies an icon. It has no static
 * constructor overriding the default style key. WPF therefore uses the style key metadata
 * inherited from SimpleXRComponentDiagramItem, so a theme style keyed to this exact type is not
 * picked up.
 */
using System.Windows;
using DevExpress.Diagram.Core;
using DevExpress.Diagram.Core.InteractiveLayout;
using DevExpress.Diagram.Core.Routing;
using DevExpress.Utils;
using DevExpress.Xpf.Diagram;
using DevExpress.Mvvm.DataAnnotations;
using DevExpress.Mvvm.Native;
using DevExpress.Utils.MVVM;
using DevExpress.Xpf.PropertyGrid;
using DevExpress.Xpf.PropertyGrid.Tree;
using DevExpress.XtraReports.Design;
using DevExpress.XtraReports.UI;
using DevExpress.Xpf.Core;
using DevExpress.Xpf.Reports.UserDesigner.Native;
using DevExpress.Diagram.Core.Serialization;
using DevExpress.Design;
using System.Windows.Controls.Primitives;
using DevExpress.XtraReports.Native;
using DevExpress.XtraReports.Design.Commands;
using DevExpress.Mvvm.UI.Native;
using DevExpress.Mvvm.POCO;
using DevExpress.Xpf.Reports.UserDesigner.ReportExplorer;

namespace DevExpress.Xpf.Reports.UserDesigner.XRDiagram {
	public class XRControlStyleDiagramItem : SimpleXRComponentDiagramItem {
		/// <summary>
		/// The icon uses the same report explorer image loader and folder as the formatting rule
		/// item.
		/// </summary>
		public override System.Windows.Media.ImageSource Icon {
			get {
				return ReportDesignerImageLoader.GetImageSource("ReportExplorer16x16/Style");
			}
		}
	}
}
