/*
 * Edits a chart's title collection by creating plain ChartTitle objects wrapped in diagram items.
 */
using DevExpress.Mvvm;
using DevExpress.Mvvm.UI.Native;
using DevExpress.Xpf.Collections;
using DevExpress.Xpf.Reports.UserDesigner.XRDiagram;
using DevExpress.XtraCharts;
using IDiagramItem = DevExpress.Diagram.Core.IDiagramItem; using System.Windows; using System.ComponentModel; using DevExpress.Diagram.Core; using DevExpress.Xpf.Diagram; using DevExpress.XtraCharts.Native; using DevExpress.Diagram.Core.Native; using DevExpress.Utils;

namespace DevExpress.Xpf.Reports.UserDesigner.Editors {
	public class ChartTitleCollectionUITypeEditor : DiagramItemCollectionUITypeEditor<ChartChartTitleDiagramItem> {
		static ChartTitleCollectionUITypeEditor() {
			DependencyPropertyRegistrator<ChartTitleCollectionUITypeEditor>.New()
				.OverrideDefaultStyleKey();
		}
		public override object CreateItem() {
			// Finds the XRChartDiagramItem that owns the edited collection, starting from the main
			// component of EditValue, so the new title is built by that chart's item factory.
			// Unlike constant lines, titles get no name here.
			var chart = GetOwnerByType<XRChartDiagramItem>(DiagramItemPropertiesProviderHelper<IDiagramItem>.GetMainComponent(EditValue));
			return chart.ItemFactory(new ChartTitle());
		}
	}}
