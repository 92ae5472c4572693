/*
 * Fills the report factory and the control factory with delegates that turn report-side types into
 * designer diagram items. Each lambda builds a new item on every call, so no item is shared. The
 * class implements its registry interfaces explicitly, so these Register methods can only be
 * reached through an IModelRegistry<T> reference, and the caller supplies the factory to be
 * filled.
 */
namespace DevExpress.Xpf.Reports.UserDesigner.Native {
    using System.ComponentModel;
    using DevExpress.DataAccess.EntityFramework;
    using DevExpress.DataAccess.Excel;
    using DevExpress.DataAccess.ObjectBinding;
    using DevExpress.DataAccess.Sql;
    using DevExpress.Xpf.Reports.UserDesigner.XRDiagram;
    using DevExpress.XtraReports.Parameters;
    using DevExpress.XtraReports.UI;
    using DevExpress.XtraReports.UI.PivotGrid;

    public partial class StandardModelsRegistry : IModelRegistry<XtraReportModelFactory>, IModelRegistry<XRControlModelFactory>, IModelRegistry<XRChartElementModelFactory>, IModelRegistry {
        /// <summary>
        /// The report root item is not constructed directly: each call builds a fresh
        /// XRDiagramControl and returns that control's RootItem, so every report model gets its own
        /// diagram control.
        /// </summary>
        void IModelRegistry<XtraReportModelFactory>.Register(XtraReportModelFactory factory) {
            factory.Register<XtraReport>(() => new XRDiagramControl().RootItem);
        }
        void IModelRegistry<XRControlModelFactory>.Register(XRControlModelFactory factory) {
            // XRControl gets its default item before the same factory is handed to
            // DefaultControlsRegistry.RaiseRegisterControls. The specific control types are
            // registered only after that call, and this method fixes that order.
            factory.Register<XRControl>(() => new DefaultXRControlDiagramItem());
            DefaultControlsRegistry.RaiseRegisterControls(factory);
            factory.Register<Band>(() => new BandDiagramItem());
            factory.Register<XRChart>(() => new XRChartDiagramItem());
            factory.Register<XRTable>(() => new XRTableDiagramItem());
            factory.Register<XRTableRow>(() => new XRTableRowDiagramItem());
            factory.Register<XRTableCell>(() => new XRTableCellDiagramItem());
            factory.Register<XRTableOfContents>(() => new XRTableOfContentsDiagramItem());
            factory.Register<XRPictureBox>(() => new XRPictureBoxDiagramItem());
            factory.Register<XRBarCode>(() => new XRBarCodeDiagramItem());
            factory.Register<XRSparkline>(() => new XRSparklineDiagramItem());
            factory.Register<XRShape>(() => new XRShapeDiagramItem());
            factory.Register<XRRichText>(() => new XRRichTextDiagramItem());
            factory.Register<XRSubreport>(() => new XRSubreportDiagramItem());
            factory.Register<XRPageBreak>(() => new XRPageBreakDiagramItem());
            factory.Register<XRPanel>(() => new XRPanelDiagramItem());
            factory.Register<XRLabel>(() => new XRLabelDiagramItem());
            factory.Register<XRCheckBox>(() => new XRCheckBoxDiagramItem());
            factory.Register<XRLine>(() => new XRLineDiagramItem());
            factory.Register<XRZipCode>(() => new XRZipCodeDiagramItem());
            factory.Register<XRGauge>(() => new XRGaugeDiagramItem());
            factory.Register<XRPageInfo>(() => new XRPageInfoDiagramItem());
            factory.Register<XRCrossBandLine>(() => new XRCrossBandLineDiagramItem());
            factory.Register<XRCrossBandBox>(() => new XRCrossBandBoxDiagramItem());
            // IComponent is registered alongside the narrower types above and below it; which
            // entry a given object resolves to is decided by the factory, not by this list.
            factory.Register<IComponent>(() => new DefaultXRComponentDiagramItem());
            factory.Register<FormattingRule>(() => new FormattingRuleDiagramItem());
            factory.Register<XRControlStyle>(() => new XRControlStyleDiagramItem());
            factory.Register<CalculatedField>(() => new CalculatedFieldDiagramItem());
            factory.Register<Parameter>(() => new ParameterDiagramItem());
            // Each data access source type here (SQL, Entity Framework, object, Excel) has its own
            // entry; a source of any other type gets none in this method.
            factory.Register<SqlDataSource>(() => new SqlDataSourceDiagramItem());
            factory.Register<EFDataSource>(() => new EFDataSourceDiagramItem());
            factory.Register<ObjectDataSource>(() => new ObjectDataSourceDiagramItem());
            factory.Register<ExcelDataSource>(() => new ExcelDataSourceDiagramItem());
            // XRPivotGridField is registered apart from XRPivotGrid, so pivot grid fields get
            // diagram items of their own.
            factory.Register<XRPivotGrid>(() => new XRPivotGridDiagramItem());
            factory.Register<XRPivotGridField>(() => new XRPivotGridFieldDiagramItem());
        }
    }
}
