/*
 * Sets a chart series' Visible flag from the designer and keeps the chart's diagram-item tree in
 * step with the chart. Auto-created series items are removed before the change and rebuilt from
 * the chart's series list after it. Meanwhile series collection updates are blocked and element
 * notifications are off, and a single Reset afterwards refreshes listeners once. Depending on
 * which series stay visible, the chart's diagram item is added with the freezer frozen, or removed
 * and unfrozen; a replaced diagram object has its item swapped in place.
 */
using DevExpress.Diagram.Core.Native;
using DevExpress.Diagram.Core.Native.ProxyPropertyDescriptor;
using DevExpress.Mvvm.Native;
using DevExpress.XtraCharts;
using DevExpress.Xpf.Reports.UserDesigner.XRDiagram;
using System.Collections.Generic;
using System.Linq;

namespace DevExpress.Xpf.Reports.UserDesigner.Native {
	class SeriesBaseVisiblePropertyDescriptor : ProxyPropertyDescriptorCore<ChartSeriesBaseDiagramItem> {
		public override void SetValue(object component, object value) {
			ChartSeriesBaseDiagramItem diagramItem = (ChartSeriesBaseDiagramItem)component;
			SeriesBase seriesBase = (SeriesBase)GetRealComponent(component);
			bool newVisible = (bool)value;
			// An unchanged value returns before anything is blocked, so nothing is rebuilt.
			if(seriesBase.Visible == newVisible)
				return;
			XRChartDiagramItem chartDiagramItem = diagramItem.Chart;
			// Captured before the change so that a diagram object replaced by the chart can be
			// detected afterwards.
			DevExpress.XtraCharts.Diagram diagramWas = chartDiagramItem.XRObject.Diagram;
			ICollectionWithStorage elementsCollection = (ICollectionWithStorage)chartDiagramItem.Elements;
			List<Series> autoCreatedSeries = chartDiagramItem.XRObject.Series.Cast<Series>().Where(x => x.IsAutoCreated).ToList();
			chartDiagramItem.SeriesCollection.IsBlocked = true;
			elementsCollection.AllowNotifications = false;
			foreach(Series autoCreated in autoCreatedSeries)
				chartDiagramItem.Items.Remove(chartDiagramItem.ItemFactory(autoCreated));
			if(newVisible) {
				chartDiagramItem.XRObject.BeginInit();
				base.SetValue(component, value);
				chartDiagramItem.XRObject.EndInit();
				// && binds tighter than ||, so the item is added when either of two cases holds.
				// One: no auto-created series exist and this series is now the only visible
				// non-auto one. Two: every visible series is auto-created, which is vacuously true
				// when none is visible, and the changed object is the series template.
				if(!chartDiagramItem.XRObject.Series.Cast<Series>().Any(x => x.IsAutoCreated) &&
						(chartDiagramItem.XRObject.Series.Cast<Series>().Count(x => x.Visible && !x.IsAutoCreated) == 1 && seriesBase.Visible) ||
						chartDiagramItem.XRObject.Series.Cast<Series>().Where(x => x.Visible).All(x => x.IsAutoCreated) &&
						seriesBase == chartDiagramItem.XRObject.SeriesTemplate) {
					DevExpress.XtraCharts.Diagram diagramNow = chartDiagramItem.XRObject.Diagram;
					chartDiagramItem.DiagramFreezer.Freeze();
					chartDiagramItem.NestedItems.Add(chartDiagramItem.ItemFactory(diagramNow));
				}
			} else {
				// Same shape of test as when showing, but evaluated before the flag changes. The
				// diagram item is removed while this series is still counted as the only visible
				// one.
				if(!chartDiagramItem.XRObject.Series.Cast<Series>().Any(x => x.IsAutoCreated) &&
						(chartDiagramItem.XRObject.Series.Cast<Series>().Count(x => x.Visible) == 1 && seriesBase.Visible) ||
						chartDiagramItem.XRObject.Series.Cast<Series>().Where(x => x.Visible).All(x => x.IsAutoCreated) &&
						seriesBase == chartDiagramItem.XRObject.SeriesTemplate) {
					DevExpress.XtraCharts.Diagram diagramNow = chartDiagramItem.XRObject.Diagram;
					chartDiagramItem.NestedItems.Remove(chartDiagramItem.ItemFactory(diagramNow));
					chartDiagramItem.DiagramFreezer.Unfreeze();
				}
				// The flag is written only after the diagram item is gone, so the test above sees
				// the pre-change state.
				chartDiagramItem.XRObject.BeginInit();
				base.SetValue(component, value);
				chartDiagramItem.XRObject.EndInit();
			}
			DevExpress.XtraCharts.Diagram diagramIs = chartDiagramItem.XRObject.Diagram;
			// If the chart swapped in a different diagram object, its item replaces the old one at
			// the old index in NestedItems.
			if(diagramWas != null && diagramIs != null && diagramWas != diagramIs) {
				int index = chartDiagramItem.ItemFactory(diagramWas).GetIndexInOwnerCollection();
				chartDiagramItem.NestedItems.RemoveAt(index);
				chartDiagramItem.NestedItems.Insert(index, chartDiagramItem.ItemFactory(diagramIs));
			}
			for(int i = 0; i < chartDiagramItem.XRObject.Series.Count; i++) {
				Series series = chartDiagramItem.XRObject.Series[i];
				if(series.IsAutoCreated)
					chartDiagramItem.Items.Add(chartDiagramItem.ItemFactory(series));
			}
			// Setup is undone here, and Reset lets listeners reload the elements in one pass.
			chartDiagramItem.SeriesCollection.IsBlocked = false;
			elementsCollection.AllowNotifications = true;
			elementsCollection.Reset();
		}
	}
}
