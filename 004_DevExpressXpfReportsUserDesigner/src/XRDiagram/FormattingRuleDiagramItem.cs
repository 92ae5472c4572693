/*
 * Diagram item for a formatting rule component. Its static constructor overrides the default style
 * key, so WPF resolves a theme style for this exact type. Its icon comes from the report explorer
 * image set.
 */
using System.Windows;
using DevExpress.Mvvm.POCO;
using DevExpress.Xpf.Core;
using DevExpress.Xpf.Diagram;
using DevExpress.XtraReports.UI;
using DevExpress.Mvvm.UI.Native;
using DevExpress.Xpf.Reports.UserDesigner.Native;

namespace DevExpress.Xpf.Reports.UserDesigner.XRDiagram {
	public class FormattingRuleDiagramItem : SimpleXRComponentDiagramItem {
		static FormattingRuleDiagramItem() {
			DependencyPropertyRegistrator<FormattingRuleDiagramItem>.New().OverrideDefaultStyleKey();
		}
		public override System.Windows.Media.ImageSource Icon {
			get {
				return ReportDesignerImageLoader.GetImageSource("ReportExplorer16x16/FormattingRule");
			}
		}
	}
}
