/*
 * Edits a chart's constant-line collection. Each new line is created for the chart that owns the
 * edited collection and wrapped by that chart's item factory.
 */
using System.Windows;
using DevExpress.Mvvm;
using DevExpress.Mvvm.UI.Native;
using DevExpress.XtraCharts;
using DevExpress.XtraCharts.Native;
using DevExpress.Diagram.Core;
using DevExpress.Diagram.Core.Native;
using DevExpress.Xpf.Diagram;
using DevExpress.Xpf.Reports.UserDesigner.XRDiagram;
using DevExpress.Utils;
using IDiagramItem = DevExpress.Diagram.Core.IDiagramItem;
using DevExpress.Xpf.Reports.UserDesigner.Editors.Native;

namespace DevExpress.Xpf.Reports.UserDesigner.Editors {
	public class ConstantLineCollectionUITypeEditor : DiagramItemCollectionUITypeEditor<ChartConstantLineDiagramItem> {
		static ConstantLineCollectionUITypeEditor() {
			DependencyPropertyRegistrator<ConstantLineCollectionUITypeEditor>.New()
				.OverrideDefaultStyleKey();
		}
		public override object CreateItem() {
			// The owner chart is found by type, starting from the main component of EditValue.
			XRChartDiagramItem chart = GetOwnerByType<XRChartDiagramItem>(DiagramItemPropertiesProviderHelper<IDiagramItem>.GetMainComponent(EditValue));
			// The name is taken from GetDisplayPropertyName for the ConstantLine key.
			return chart.ItemFactory(new ConstantLine() { Name = GetDisplayPropertyName("ConstantLine") });
		}
	}
}
