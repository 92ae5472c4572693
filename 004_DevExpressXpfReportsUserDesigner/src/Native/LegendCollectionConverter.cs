/*
 * Turns a selected multi-model into a list of legend choices for its chart. It finds the chart
 * that owns the underlying report object, then lists a leading null entry followed by every legend
 * in chart.Legends. Each entry is wrapped so that its display text is the legend name, and the
 * null entry shows the name of chart.Legend.
 */
namespace DevExpress.Xpf.Reports.UserDesigner.Native {
	using System;
	using System.Windows.Data;
	using System.Windows.Markup;
	using System.Globalization;
	using System.Linq;
	using DevExpress.Diagram.Core.Native;
	using DevExpress.Internal;
	using DevExpress.Xpf.Reports.UserDesigner.XRDiagram;
	using DevExpress.Xpf.Reports.UserDesigner.Editors;
	using DevExpress.XtraCharts;
	using DevExpress.XtraCharts.Native;
	using DevExpress.Xpf.Reports.UserDesigner.ReportItems.PropertyGrid;
	using DevExpress.XtraReports.UI;

	public class LegendCollectionConverter : MarkupExtension, IValueConverter {
		public object Convert(object value, Type targetType, object parameter, CultureInfo culture) {
			if(value == null){
				return null;
			}
			// This cast throws for a non-null value that is not an IMultiModel.
			IMultiModel multiModel = (IMultiModel)value;
			IXRDiagramItem underlyingItem = multiModel.GetUnderlyingItem();
			if(underlyingItem == null) {
				return null;
			}
			Object owner = underlyingItem.XRObject;
			Chart chart;
			if(owner is ChartElement) {
				chart = CommonUtils.FindOwnerChart((ChartElement)owner);
			} else if(owner is XRChart){
				chart = ((XRChart)owner).Chart;
			} else{
				 return null;
			}
			// The leading entry has a null Legend property, and its ToString falls back to
			// chart.Legend.Name.
			return LinqExtensions.Yield<Legend>(null)
				.Concat(chart.Legends)
				.Select(x => new LegendItem(x, chart))
				.ToList();
		}
		public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture) {
			throw new NotSupportedException();
		}
		/// <summary>
		/// Returns itself, so XAML can use this instance directly as the converter.
		/// </summary>
		public override object ProvideValue(IServiceProvider serviceProvider) {
			return this;
		}
		class LegendItem {
			readonly Legend legend;
			readonly Chart chart;
			public LegendItem(Legend legend, Chart chart) {
				this.legend = legend;
				this.chart = chart;
			}
			public Legend Legend {
				get { return legend; }
			}
			public override string ToString() {
				if(legend == null) {
					return chart.Legend.Name;
				}
				return legend.Name;
			}
		}
	}
}
