/*
 * Extends the diagram item contract so report element items also expose their
 * ReportElementLayoutProperties.
 */
namespace DevExpress.Xpf.Reports.UserDesigner.XRDiagram {
    using DevExpress.Diagram.Core;
    using DevExpress.Xpf.Reports.UserDesigner.XRDiagram;
    using DevExpress.Xpf.Reports.UserDesigner.XRDiagram.Layout;

    public interface IReportElementDiagramItem : IDiagramItem {
        ReportElementLayoutProperties LayoutProperties { get; }
    }
}
