/*
 * Adapts the EF stored-procedure configuration step so that it never finishes the data source
 * wizard. Going forward is enabled only when checked procedures or the connection's tables or
 * views leave something to pick columns from. It then either continues to the base page flow or
 * ends the data source step and opens the report wizard's column-selection page. A second, generic
 * presenter keeps finishing disabled, always allows moving next, and lists only procedures named
 * in StoredProcNames.
 */
namespace DevExpress.Xpf.Reports.UserDesigner.ReportWizard.Pages
{
    using DevExpress.DataAccess.Sql;
    using DevExpress.DataAccess.Wizard.Model;
    using DevExpress.DataAccess.Wizard.Presenters;
    using DevExpress.DataAccess.Wizard.Services;
    using DevExpress.DataAccess.Wizard.Views;
    using DevExpress.Xpf.DataAccess.DataSourceWizard;
    using DevExpress.Mvvm.POCO;
    using DevExpress.Mvvm;
    using System.ComponentModel;
    using System.Linq;
    using DevExpress.Xpf.Reports.UserDesigner.ReportWizard.Pages.DataSourcePresenters;

    public class ConfigureEFStoredProceduresPageEx : ConfigureEFStoredProceduresPage
    {
        /// <summary>
        /// ViewModelSource.Create builds the POCO view-model proxy around the protected
        /// constructor.
        /// </summary>
        public new static ConfigureEFStoredProceduresPage Create(DataSourceWizardModelBase model, IParameterService parameterService) {
            return ViewModelSource.Create(() => new ConfigureEFStoredProceduresPageEx(model, parameterService));
        }

        protected ConfigureEFStoredProceduresPageEx(DataSourceWizardModelBase model, IParameterService parameterService) : base(model, parameterService) {
        }

        /// <summary>
        /// Going forward is allowed only when there is something to pick columns from: a checked
        /// procedure, a table or a view.
        /// </summary>
        public override bool CanGoForward {
            get {
                return ShouldChooseColumns();
            }
            protected set {
            }
        }
        public override bool CanFinish {
            get { return false; }
            protected set { }
        }

        /// <summary>
        /// Reaches the EF model through the report wizard model and asks its connection for the
        /// schema; each helper below calls this again, so the schema is fetched on every check.
        /// </summary>
        DBSchema GetDBSchema() {
            var reportWizardModel = ((ReportDataSourceWizardModel)(model)).ReportWizardModel;
            IEFDataSourceModel reportModel = reportWizardModel.ReportModel;
            return reportModel.DataConnection.GetDBSchema();
        }

        /// <summary>
        /// A data member must be picked when more than one procedure is checked or any table or
        /// view exists; one checked procedure alone skips that choice.
        /// </summary>
        bool ShouldChooseDataMember() {
            var schema = GetDBSchema();
            return Procedures.Count(sp => sp.Checked) > 1 || schema.Tables.Any() || schema.Views.Any();
        }
        bool ShouldChooseColumns() {
            var schema = GetDBSchema();
            return Procedures.Any(sp => sp.Checked) || schema.Tables.Any() || schema.Views.Any();
        }
        protected override void NavigateToNextPage() {
            var reportWizardModel = ((ReportDataSourceWizardModel)(model)).ReportWizardModel;
            IEFDataSourceModel reportModel = reportWizardModel.ReportModel;
            var schema = reportModel.DataConnection.GetDBSchema();
            // Example: one checked procedure and no tables or views make this false, so the step
            // finishes here; with two checked procedures the base navigation runs instead.
            if(ShouldChooseDataMember()) {
                base.NavigateToNextPage();
                return;
            }

            // OnFinish gets a new CancelEventArgs whose result is not read before moving to the
            // column page.
            var e = new CancelEventArgs();
            OnFinish(e);
            var service = reportWizardModel.GetRequiredService<IWizardService>();
            service.Navigate(SelectColumnsPage.Create(reportWizardModel));
        }
    }
}
namespace DevExpress.Xpf.Reports.UserDesigner.ReportWizard.Pages.DataSourcePresenters
{
    using System.Linq;
    using DevExpress.DataAccess.Wizard.Model;
    using DevExpress.DataAccess.Wizard.Presenters;
    using DevExpress.DataAccess.Wizard.Views;
    using DevExpress.Xpo.DB;
    using DevExpress.DataAccess.Wizard;

    /// <summary>
    /// Presenter variant that keeps Finish disabled and Next always enabled.
    /// </summary>
    public class ChooseEFDataMemberPageEx<TModel> : ChooseEFDataMemberPage<TModel>
        where TModel : IDataSourceModel
    {
        public ChooseEFDataMemberPageEx(IChooseEFDataMemberPageView view, IWizardRunnerContext context)
            : base(view, context) {
        }

        public override bool FinishEnabled {
            get {
                return false;
            }
        }
        public override bool MoveNextEnabled {
            get {
                return true;
            }
        }
        protected override void InitializeView() {
            // Procedures are filtered to those whose Name equals an entry in StoredProcNames; e.g.
            // with StoredProcNames holding only "A", only procedure A is listed. Tables and
            // DataMember are passed as they are.
            View.Initialize(GetTables, GetProcedures.Where(p => StoredProcNames.Any(n => n == p.Name)), DataMember);
        }
    }
}
