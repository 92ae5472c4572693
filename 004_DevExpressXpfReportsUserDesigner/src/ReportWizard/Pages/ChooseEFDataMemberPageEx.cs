/*
 * Replaces the page where an EF data member is chosen so that the data source wizard never
 * finishes on it. Moving forward instead closes the data source step and opens the report wizard's
 * column-selection page.
 */
namespace DevExpress.Xpf.Reports.UserDesigner.ReportWizard.Pages
{
    using DevExpress.DataAccess.Sql;
    using DevExpress.DataAccess.Wizard.Views;
    using DevExpress.Xpf.DataAccess.DataSourceWizard;
    using DevExpress.Xpo.DB;
    using DevExpress.Mvvm;
    using System.ComponentModel;
    using DevExpress.Mvvm.POCO;
    using DevExpress.Mvvm.DataAnnotations;
    using DevExpress.DataAccess.Wizard.Presenters;

    [POCOViewModel]
	public class ChooseEFDataMemberPageEx : ChooseEFDataMemberPage
    {
        public new static ChooseEFDataMemberPage Create(DataSourceWizardModelBase model) {
            // ViewModelSource.Create builds the POCO view-model proxy around the protected
            // constructor.
            return ViewModelSource.Create(() => new ChooseEFDataMemberPageEx(model));
        }

        protected ChooseEFDataMemberPageEx(DataSourceWizardModelBase model) : base(model) {
        }

        public override bool CanFinish {
            get { return false; }
            protected set { }
        }

        public override bool CanGoForward {
            get { return SelectedDataMember != null; }
            protected set { }
        }

        protected override void NavigateToNextPage() {
            var reportWizardModel = ((ReportDataSourceWizardModel)model).ReportWizardModel;
            // A fresh CancelEventArgs is passed and its result is not read before the wizard
            // service navigates.
            OnFinish(new CancelEventArgs());
            var service = reportWizardModel.GetRequiredService<IWizardService>();
            service.Navigate(SelectColumnsPage.Create(reportWizardModel));
        }
    }
}
