/*
 * Diagram item for a swift-plot diagram that lists its child chart elements in this order:
 * secondary X axes, secondary Y axes, panes, then the primary X and Y axes. The primary axes are
 * read-only here, and assigning either through the list throws NotSupportedException.
 */
using System;
using System.Collections.Generic;
using DevExpress.Mvvm.Native;
using DevExpress.Xpf.Reports.UserDesigner.Native;
using DevExpress.XtraCharts;

namespace DevExpress.Xpf.Reports.UserDesigner.XRDiagram {
	public class ChartSwiftPlotDiagramDiagramItem : XRChartElementDiagramContainer {
		public new SwiftPlotDiagram XRObject { get { return (SwiftPlotDiagram)base.XRObject; } }
		internal override IList<ChartElement> CreateElements() {
			var panes = ListAdapter<XYDiagramPane>.FromObjectList(XRObject.Panes);
			var axes = ListAdapter<SwiftPlotDiagramAxis>.FromTwoLists(
				ListAdapter<SwiftPlotDiagramAxisX>.FromObject(() => XRObject.AxisX, _ => { throw new NotSupportedException(); }),
				ListAdapter<SwiftPlotDiagramAxisY>.FromObject(() => XRObject.AxisY, _ => { throw new NotSupportedException(); }));
			var elements = ListAdapter<ChartElement>.FromTwoLists(panes, axes);
			var secondaryAxes = ListAdapter<Axis>.FromTwoLists(
				ListAdapter<SecondaryAxisX>.FromObjectList(XRObject.SecondaryAxesX),
				ListAdapter<SecondaryAxisY>.FromObjectList(XRObject.SecondaryAxesY));
			// The secondary axes go in front because the earlier list becomes the second half of
			// the combined adapter.
			elements = ListAdapter<ChartElement>.FromTwoLists(secondaryAxes, elements);
			return elements;
		}
	}
}
