/*
 * Maps a selected diagram model to the model whose series view is edited. A chart item is replaced
 * by the model of its SeriesTemplate property, which is read through the item's property
 * descriptors. The result is passed on only if it wraps a series diagram item, and null is
 * returned otherwise.
 */
using DevExpress.Diagram.Core.Native;
using DevExpress.Mvvm.Native;
using DevExpress.XtraReports.UI;
using System;
using System.Globalization;
using System.Windows.Data;
using DevExpress.XtraCharts;
using DevExpress.Xpf.Reports.UserDesigner.Editors;
using DevExpress.Xpf.Reports.UserDesigner.XRDiagram;
using System.Windows.Markup;
namespace DevExpress.Xpf.Reports.UserDesigner.Native {
	public class SeriesViewSelectionModelConverter : IValueConverter {
		public object Convert(object value, Type targetType, object parameter, CultureInfo culture) {
			if (value == null) {
				return null;
			}
			// A non-null value that is not an IMultiModel makes this cast throw.
			var diagramItem = (IMultiModel)value;
			if (diagramItem.GetUnderlyingItem() is XRChartDiagramItem) {
				var propertyName = ExpressionHelper.GetPropertyName<XRChart, SeriesBase>(x => x.SeriesTemplate);
				var descriptor = diagramItem.PropertiesProvider.Properties[propertyName];
				diagramItem = (IMultiModel)descriptor.GetValue(diagramItem);
			}
			if (!(diagramItem.GetUnderlyingItem() is ChartSeriesBaseDiagramItem)) {
				return null;
			}
			return diagramItem;
		}
		public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture) {
			throw new NotSupportedException();
		}
	}
	public class SeriesViewSelectionModelConverterExtension : MarkupExtension {
		public override object ProvideValue(IServiceProvider serviceProvider) {
			return new SeriesViewSelectionModelConverter();
		}
	}
}
