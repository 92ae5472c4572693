/*
 * Lets the user edit per-column summary options in the report wizard. On construction, each
 * summary option stored in the report model is paired with its column from the cache. Going
 * forward writes the edited flags back to the model, and the page then navigates to the layout
 * page.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DevExpress.Mvvm.POCO;
using DevExpress.Data.XtraReports.Wizard;
using System.Drawing.Design;
using DevExpress.Mvvm;
using DevExpress.Mvvm.DataAnnotations;

namespace DevExpress.Xpf.Reports.UserDesigner.ReportWizard.Pages {
    [POCOViewModel]
    public class ChooseSummaryOptionsPage : ReportWizardPageBase {
        public static ChooseSummaryOptionsPage Create(ReportWizardModel model, ColumnInfoCache cache) {
            // ViewModelSource builds the generated POCO view model rather than a plain instance.
            return ViewModelSource.Create(() => new ChooseSummaryOptionsPage(model, cache));
        }
        public ChooseSummaryOptionsPage(ReportWizardModel model, ColumnInfoCache cache) : base(model) {
            CreateSummaryOptions(cache);
        }
        void CreateSummaryOptions(ColumnInfoCache cache) {
            // First throws if a stored option names a column missing from the cache.
            var summaryOptions = ReportModel.SummaryOptions
                .Select(x => new ColumnInfoSummaryOptions(cache.Columns.First(c => c.Name == x.ColumnName), x.Flags));
            // ToArray keeps one set of objects, so edits made through the page are the ones read
            // back in OnGoForward.
            SummaryOptions = summaryOptions.ToArray();
        }
        public override bool CanFinish { get { return true; } }
        public override bool CanGoForward { get { return true; } }
        public IEnumerable<ColumnInfoSummaryOptions> SummaryOptions { get; private set; }
        protected override void OnGoForward(System.ComponentModel.CancelEventArgs e) {
            // Replaces the model's whole set and does not merge, before the base handling runs.
            ReportModel.SummaryOptions = new HashSet<ColumnNameSummaryOptions>(
                SummaryOptions.Select(x => new ColumnNameSummaryOptions(x.ColumnInfo.Name, x.Options.Flags)));
            base.OnGoForward(e);
        }
        protected override void NavigateToNextPage() {
            // Throws if no wizard service is registered.
            var wizardService = ReportWizardModel.GetRequiredService<IWizardService>();
            wizardService.Navigate(ChooseReportLayoutPage.Create(ReportWizardModel), null, null);
        }
    }
}
