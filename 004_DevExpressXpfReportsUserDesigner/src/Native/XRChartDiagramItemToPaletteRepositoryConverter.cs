/*
 * Converts a selected chart diagram item, or an element item inside a chart, to one of the chart's
 * palette repositories for binding in the designer. The ChartRepository setting picks which
 * repository is returned. The markup extension creates a new converter on each use and copies its
 * own ChartRepository into it.
 */
using System;
using Microsoft.Win32;
using DevExpress.Internal;
using DevExpress.Data.Browsing.Design;
using DevExpress.XtraReports.UI;
using DevExpress.Xpf.Diagram;
using System.Windows.Markup;
using System.Windows.Data;
using DevExpress.Xpf.Reports.UserDesigner.XRDiagram;
using System.Globalization;
using DevExpress.XtraCharts;

namespace DevExpress.Xpf.Reports.UserDesigner.Native
{
    public class XRChartDiagramItemToPaletteRepositoryConverter : IValueConverter
    {
        public ChartRepository ChartRepository { set; get; }
        
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // An element item is resolved to the chart item that owns it. Any other value,
            // including null, gives null.
            var chartDiagramItem = value as XRChartDiagramItem;
            if (chartDiagramItem == null)
            {
                var chartElementDiagramItem = value as XRChartElementDiagramItem;
                if (chartElementDiagramItem == null)
                    return null;
                else
                    chartDiagramItem = chartElementDiagramItem.Chart;
            }

            var chart = chartDiagramItem.XRObject;
            // Selects the chart palette repository for ChartRepository.PaletteRepository. Every
            // other enum value selects the indicators palette repository.
            if (ChartRepository == ChartRepository.PaletteRepository)
            {
                return chart.PaletteRepository;
            }
            else
            {
                return chart.IndicatorsPaletteRepository;
            }
        }
        /// <summary>
        /// Returns the value as it is, so converting back does no mapping.
        /// </summary>
        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return value;
        }
    }

    public class XRChartDiagramItemToPaletteRepositoryConverterExtension : MarkupExtension
    {
        /// <summary>
        /// This value is copied into each converter when it is created, so changing it later does
        /// not affect converters already provided.
        /// </summary>
        public ChartRepository ChartRepository { set; get; }
        public override object ProvideValue(IServiceProvider serviceProvider)
        {
            return new XRChartDiagramItemToPaletteRepositoryConverter { ChartRepository = ChartRepository };
        }
    }
}
