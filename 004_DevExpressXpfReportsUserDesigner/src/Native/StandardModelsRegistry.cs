/*
 * Completes the registry with the chart-element factory. Chart types from the charting library,
 * such as diagrams, axes, series, views, legends, titles, indicators and annotations, are each
 * bound to a delegate that builds a new designer diagram item on every call. As in the
 * report-control part, the method is an explicit interface implementation, callable only through
 * IModelRegistry<XRChartElementModelFactory>.
 */
namespace DevExpress.Xpf.Reports.UserDesigner.Native {
    using DevExpress.XtraCharts;
    using DevExpress.Xpf.Reports.UserDesigner.XRDiagram;
    public partial class StandardModelsRegistry {
        void IModelRegistry<XRChartElementModelFactory>.Register(XRChartElementModelFactory factory) {
            factory.Register<XYDiagram>(() => new ChartXYDiagramDiagramItem());
            factory.Register<RadarDiagram>(() => new RadarDiagramDiagramItem());
            factory.Register<AxisX>(() => new ChartAxisXDiagramItem());
            factory.Register<AxisY>(() => new ChartAxisYDiagramItem());
            factory.Register<SecondaryAxisX>(() => new ChartSecondaryAxisXDiagramItem());
            factory.Register<SecondaryAxisY>(() => new ChartSecondaryAxisYDiagramItem());
            // Base types such as SeriesLabelBase, SeriesBase, Diagram and SeriesViewBase are
            // registered next to more specific types like Series and XYDiagram; this method does
            // not choose between them itself.
            factory.Register<SeriesLabelBase>(() => new ChartSeriesLabelBaseDiagramItem());
            factory.Register<SeriesBase>(() => new ChartSeriesBaseDiagramItem());
            factory.Register<Series>(() => new ChartSeriesDiagramItem());
            factory.Register<Diagram>(() => new ChartDiagramDiagramItem());
            factory.Register<XYDiagramPaneBase>(() => new ChartXYDiagramPaneDiagramItem());
            factory.Register<ConstantLine>(() => new ChartConstantLineDiagramItem());
            factory.Register<ScaleBreak>(() => new ChartScaleBreakDiagramItem());
            factory.Register<Strip>(() => new ChartStripDiagramItem());
            factory.Register<CustomAxisLabel>(() => new ChartCustomAxisLabelDiagramItem());
            factory.Register<Legend>(() => new ChartLegendDiagramItem());
            factory.Register<ChartTitle>(() => new ChartChartTitleDiagramItem());
            // Radar and swift plot diagrams have their own axis types, and each is mapped to its
            // own item, apart from the AxisX and AxisY entries.
            factory.Register<RadarAxisX>(() => new RadarAxisXDiagramItem());
            factory.Register<RadarAxisY>(() => new RadarAxisYDiagramItem());
            factory.Register<SeriesViewBase>(() => new SeriesViewBaseDiagramItem());
            factory.Register<XYDiagram2DSeriesViewBase>(() => new XYDiagram2DSeriesViewBaseDiagramItem());
            factory.Register<Indicator>(() => new IndicatorDiagramItem());
            factory.Register<Annotation>(() => new AnnotationDiagramItem());
            factory.Register<SwiftPlotDiagram>(() => new ChartSwiftPlotDiagramDiagramItem());
            factory.Register<SwiftPlotDiagramAxisX>(() => new ChartSwiftPlotDiagramAxisXDiagramItem());
            factory.Register<SwiftPlotDiagramAxisY>(() => new ChartSwiftPlotDiagramAxisYDiagramItem());
        }
    }
}
