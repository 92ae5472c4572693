/*
 * Diagram item for a swift-plot X axis whose child chart elements are exactly the axis's constant
 * lines, adapted to a chart-element list.
 */
using System.Collections.Generic;
using DevExpress.Mvvm.Native;
using DevExpress.Xpf.Reports.UserDesigner.Native;
using DevExpress.XtraCharts;

namespace DevExpress.Xpf.Reports.UserDesigner.XRDiagram {
	public class ChartSwiftPlotDiagramAxisXDiagramItem : XRChartElementDiagramContainer {
		public new SwiftPlotDiagramAxisX XRObject { get { return (SwiftPlotDiagramAxisX)base.XRObject; } }
		internal override IList<ChartElement> CreateElements() {
			return ListAdapter<ChartElement>.FromObjectList(XRObject.ConstantLines);
		}
	}
}
