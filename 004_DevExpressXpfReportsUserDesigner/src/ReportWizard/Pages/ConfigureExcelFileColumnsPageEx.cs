/*
 * Turns the Excel column configuration page into an intermediate step. Finish is never offered,
 * and Next runs the base finish logic and then opens the report wizard's column selection page.
 */
using System.ComponentModel;
using DevExpress.Mvvm;
using DevExpress.Mvvm.DataAnnotations;
using DevExpress.Mvvm.POCO;
using DevExpress.Xpf.DataAccess.DataSourceWizard;

namespace DevExpress.Xpf.Reports.UserDesigner.ReportWizard.Pages {
	[POCOViewModel]
	public class ConfigureExcelFileColumnsPageEx : ConfigureExcelFileColumnsPage {
		public override bool CanFinish {
			get {
				return false;
			}
			protected set {
				// A value meant for CanFinish is passed to CanGoForward, so Next becomes available
				// when Finish would have been.
				CanGoForward = value;
			}
		}
		public static ConfigureExcelFileColumnsPage Create(DataSourceWizardModelBase model) {
			return ViewModelSource.Create<ConfigureExcelFileColumnsPageEx>(() => new ConfigureExcelFileColumnsPageEx(model));
		}
		protected ConfigureExcelFileColumnsPageEx(DataSourceWizardModelBase model)
			: base(model) {
		}
		protected override void NavigateToNextPage() {
			var reportWizardModel = ((ReportDataSourceWizardModel)model).ReportWizardModel;
			var wizardService = reportWizardModel.GetRequiredService<IWizardService>();
			CancelEventArgs e = new CancelEventArgs();
			// OnFinish can set e.Cancel, and in that case the method returns before the column
			// page is opened.
			OnFinish(e);
			if(e.Cancel)
				return;
			wizardService.Navigate(SelectColumnsPage.Create(reportWizardModel));
		}
	}
}
