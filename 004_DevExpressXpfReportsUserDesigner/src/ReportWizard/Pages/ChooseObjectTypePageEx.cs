/*
 * Adapts the object-type choice page for the report wizard. It never offers Finish and allows Next
 * once an item is selected. When the value last assigned to CanFinish was true, Next opens the
 * report wizard's column selection page instead of the base next page.
 */
using DevExpress.DataAccess.Wizard.Views;
using DevExpress.Mvvm.DataAnnotations;
using DevExpress.Mvvm.POCO;
using DevExpress.Xpf.DataAccess.DataSourceWizard;
using DevExpress.Xpf.DataAccess.ObjectBinding.Services;
using DevExpress.Xpf.Reports.UserDesigner.ReportWizard.Pages.Common;
using DevExpress.Mvvm;

namespace DevExpress.Xpf.Reports.UserDesigner.ReportWizard.Pages {
	[POCOViewModel]
	public class ChooseObjectTypePageEx : ChooseObjectTypePage {
		public static ChooseObjectTypePage Create(DataSourceWizardModelBase model) {
			return ViewModelSource.Create<ChooseObjectTypePageEx>(() => new ChooseObjectTypePageEx(model));
		}
		protected ChooseObjectTypePageEx(DataSourceWizardModelBase model) : base(model) {
		}
		bool canSelectColumnsPage;
		public override bool CanFinish {
			get { return false; }
			protected set {
				// The getter always returns false, so an assigned value is kept only to steer
				// NavigateToNextPage.
				canSelectColumnsPage = value;
			}
		}
		public override bool CanGoForward {
			get { return SelectedItem != null; }
			protected set {
			}
		}
		protected override void NavigateToNextPage() {
			if(canSelectColumnsPage) {
				// The model must be a ReportDataSourceWizardModel, or this cast throws
				// InvalidCastException.
				var reportWizardModel = ((ReportDataSourceWizardModel)model).ReportWizardModel;
				var wizardService = reportWizardModel.GetRequiredService<IWizardService>();
				wizardService.Navigate(SelectColumnsPage.Create(reportWizardModel));
			} else {
				base.NavigateToNextPage();
			}
		}
	}
}
