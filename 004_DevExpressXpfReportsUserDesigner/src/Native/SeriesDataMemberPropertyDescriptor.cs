/*
 * Exposes the chart's series data member on the chart diagram item, converting values between the
 * chart and the designer through ChartFieldNamePropertyConverter. A write follows the same pattern
 * as changing series visibility. Auto-created series items are dropped, updates blocked, and the
 * converted value written to the chart. Then the diagram item and the auto-created series items
 * are rebuilt before notifications resume with a single Reset.
 */
using DevExpress.Diagram.Core.Native.ProxyPropertyDescriptor;
using DevExpress.Mvvm.Native;
using DevExpress.Xpf.Reports.UserDesigner.Native.PropertyConverters;
using DevExpress.Xpf.Reports.UserDesigner.XRDiagram;
using System.ComponentModel;
using System.Linq;

namespace DevExpress.Xpf.Reports.UserDesigner.Native {
	public class SeriesDataMemberPropertyDescriptor : ProxyPropertyDescriptorCore<XRChartDiagramItem> {
		readonly IXRPropertyConverter converter;
		public SeriesDataMemberPropertyDescriptor(PropertyDescriptor descriptor)
			: base(descriptor, x => x.XRObject) {
			converter = new ChartFieldNamePropertyConverter();
		}
		public override System.Type PropertyType {
			get { return converter.VirtualPropertyType; }
		}
		public override object GetValue(object component) {
			return converter.Convert(base.GetValue(component), component);
		}
		public override void SetValue(object component, object value) {
			XRChartDiagramItem chartDiagramItem = (XRChartDiagramItem)component;
			ICollectionWithStorage elementsCollection = (ICollectionWithStorage)chartDiagramItem.Elements;
			var autoCreatedSeries = chartDiagramItem.XRObject.Series.Cast<DevExpress.XtraCharts.Series>().Where(x => x.IsAutoCreated).ToList();
			chartDiagramItem.SeriesCollection.IsBlocked = true;
			elementsCollection.AllowNotifications = false;
			foreach(var autoCreated in autoCreatedSeries)
				chartDiagramItem.Items.Remove(chartDiagramItem.ItemFactory(autoCreated));
			DevExpress.XtraCharts.Diagram diagramWas = chartDiagramItem.XRObject.Diagram;
			// The designer's value is converted back before the base descriptor stores it on the
			// chart.
			base.SetValue(component, converter.ConvertBack(value, component));
			chartDiagramItem.XRObject.EndInit();
			DevExpress.XtraCharts.Diagram diagramIs = chartDiagramItem.XRObject.Diagram;
			// When the write replaced the diagram object, the old item is removed with the freezer
			// in fake-diagram mode. A new diagram, if any, is frozen and its item inserted at the
			// end of Elements.
			if(diagramIs != diagramWas) {
				ChartDiagramFreezer freezer = chartDiagramItem.DiagramFreezer;
				freezer.UseFakeDiagram = true;
				diagramWas.Do(x => chartDiagramItem.Items.Remove(chartDiagramItem.ItemFactory(x)));
				freezer.UseFakeDiagram = false;
				if(diagramIs != null) {
					freezer.Freeze();
					chartDiagramItem.Items.Insert(chartDiagramItem.Elements.Count, chartDiagramItem.ItemFactory(diagramIs));
				}
			}
			// Auto-created series are read again after the write, since the new data member may
			// produce a different set.
			for(int i = 0; i < chartDiagramItem.XRObject.Series.Count; i++) {
				DevExpress.XtraCharts.Series series = chartDiagramItem.XRObject.Series[i];
				if(series.IsAutoCreated)
					chartDiagramItem.Items.Add(chartDiagramItem.ItemFactory(series));
			}
			chartDiagramItem.SeriesCollection.IsBlocked = false;
			elementsCollection.AllowNotifications = true;
			elementsCollection.Reset();
		}
	}

}
