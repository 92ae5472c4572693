/*
 * Clones a report for preview. The copy and its data properties are taken while the source is in
 * design mode. Then three printing-system services (application path, connection provider and
 * solution types) are passed to OptionalReplaceService with the source's printing system. An
 * optional callback finally receives the source and the clone.
 */
using System;
using DevExpress.DataAccess.Wizard.Services;
using DevExpress.Entity.ProjectModel;
using DevExpress.Mvvm.Native;
using DevExpress.Utils;
using DevExpress.XtraReports.Native;
using DevExpress.XtraReports.UI;
using DevExpress.Xpf.Reports.UserDesigner.Native;
namespace DevExpress.Xpf.Reports.UserDesigner {
	static class XtraReportExtensions {
		public static XtraReport CloneForPreview(this XtraReport report, Action<XtraReport, XtraReport> callback = null) {
			Guard.ArgumentNotNull(report, "report");
			XtraReport clone = null;
			Native.ReportExtensions.DesignSite.DoWithDesignMode(report, x => {
				clone = x.CloneReport(true);
				clone.CopyDataProperties(x);
			});
			clone.PrintingSystem.OptionalReplaceService<IApplicationPathService>(report.PrintingSystem);
			clone.PrintingSystem.OptionalReplaceService<IConnectionProviderService>(report.PrintingSystem);
			clone.PrintingSystem.OptionalReplaceService<ISolutionTypesProvider>(report.PrintingSystem);
			callback.Do(x => x(report, clone));
			return clone;
		}
	}
}
