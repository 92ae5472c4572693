/*
 * Minimal report model owner whose only working member supplies model registries; opening
 * subreports, running the wizard and showing properties do nothing.
 */
using System.Collections.Generic;
using DevExpress.Mvvm.Native;
using DevExpress.Xpf.Reports.UserDesigner.Native;
using DevExpress.Xpf.Reports.UserDesigner.XRDiagram;
namespace DevExpress.Xpf.Reports.UserDesigner.PivotGridDesigner {
    internal sealed class ReportModelOwner : IReportModelOwner {
        IEnumerable<IModelRegistry> modelRegistries;
        /// <summary>
        /// Built on first read from a new StandardModelsRegistry wrapped by Yield, then cached so
        /// later reads reuse it.
        /// </summary>
        IEnumerable<IModelRegistry> IReportModelOwner.ModelRegistries { get { return modelRegistries ?? (modelRegistries = new StandardModelsRegistry().Yield()); } }
        void IReportModelOwner.OpenSubreport(XRSubreportDiagramItem subreportDiagramItem) { }
        void IReportModelOwner.RunWizard() { }
        void IReportModelOwner.ShowProperties() { }
    }
}
