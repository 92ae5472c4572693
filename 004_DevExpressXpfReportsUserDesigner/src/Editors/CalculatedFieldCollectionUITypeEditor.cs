/*
 * Edits a report's calculated-field collection. Each new item is a CalculatedField named by the
 * designer host's CreateValidName and wrapped in a diagram item by the report diagram's factory.
 */
using System.Windows;
using DevExpress.Mvvm;
using DevExpress.Mvvm.UI.Native;
using DevExpress.Xpf.Diagram;
using DevExpress.Xpf.Reports.UserDesigner.Native.ReportExtensions.DesignSite;
using DevExpress.Xpf.Reports.UserDesigner.XRDiagram;
using DevExpress.XtraReports.UI;

namespace DevExpress.Xpf.Reports.UserDesigner.Editors {
	public class CalculatedFieldCollectionUITypeEditor : DiagramItemCollectionUITypeEditor<CalculatedFieldDiagramItem> {
		static CalculatedFieldCollectionUITypeEditor() {
			DependencyPropertyRegistrator<CalculatedFieldCollectionUITypeEditor>.New()
				.OverrideDefaultStyleKey();
		}
		public override object CreateItem() {
			// The cast fails unless the host is a DesignerHost.
			DesignerHost designerHost = (DesignerHost)ReportModel.DesignerHost;
			return ReportModel.Diagram.ItemFactory(new CalculatedField() {
				Name = designerHost.CreateValidName(typeof(CalculatedField))
			});
		}
	}
}
