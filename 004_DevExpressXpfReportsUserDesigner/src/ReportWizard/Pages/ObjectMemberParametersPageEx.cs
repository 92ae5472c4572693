/*
 * Replaces the object data source's member parameters page so that it never finishes the data
 * source wizard and always lets the user move on. Moving forward calls OnFinish for the data
 * source step and then has the wizard service open the report wizard's column-selection page.
 */
namespace DevExpress.Xpf.Reports.UserDesigner.ReportWizard.Pages
{
    using DevExpress.DataAccess.Wizard.Services;
    using DevExpress.DataAccess.Wizard.Views;
    using DevExpress.Xpf.DataAccess.DataSourceWizard;
    using DevExpress.Mvvm;
    using DevExpress.Mvvm.POCO;
    using System.ComponentModel;
    using DevExpress.Mvvm.DataAnnotations;
    using DevExpress.DataAccess.Wizard.Presenters;

    [POCOViewModel]
	public class ObjectMemberParametersPageEx : ObjectMemberParametersPage
    {
        public new static ObjectMemberParametersPage Create(DataSourceWizardModelBase model, IParameterService parameterService) {
            return ViewModelSource.Create(() => new ObjectMemberParametersPageEx(model, parameterService));
        }

        public ObjectMemberParametersPageEx(DataSourceWizardModelBase model, IParameterService parameterService)
            : base(model, parameterService) { }

        protected override void NavigateToNextPage() {
            var e = new CancelEventArgs();
            // OnFinish runs before navigation; the CancelEventArgs result is not read.
            OnFinish(e);
            var reportWizardModel = ((ReportDataSourceWizardModel)(model)).ReportWizardModel;
            var service = reportWizardModel.GetRequiredService<IWizardService>();
            service.Navigate(SelectColumnsPage.Create(reportWizardModel));
        }

        public override bool CanFinish {
            get { return false; }
            protected set { }
        }
        public override bool CanGoForward {
            // Going forward is allowed unconditionally, whatever parameter values are entered.
            get { return true; }
            protected set { }
        }
    }
}
