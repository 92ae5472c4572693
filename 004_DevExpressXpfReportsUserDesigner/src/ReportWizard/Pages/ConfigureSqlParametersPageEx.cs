/*
 * Makes the SQL parameters page a step before column selection. Finish is never enabled, and the
 * value assigned to CanFinish decides CanGoForward instead. Next runs OnFinish and then navigates
 * to SelectColumnsPage.
 */
using DevExpress.DataAccess.Wizard.Services;
using DevExpress.Mvvm;
using DevExpress.Mvvm.DataAnnotations;
using DevExpress.Mvvm.POCO;
using DevExpress.Xpf.DataAccess.DataSourceWizard;
using System.ComponentModel;

namespace DevExpress.Xpf.Reports.UserDesigner.ReportWizard.Pages {
	public class ConfigureSqlParametersPageEx : ConfigureSqlParametersPage {
		public static ConfigureSqlParametersPageEx Create(DataSourceWizardModelBase model, IParameterService parameterService) {
			return ViewModelSource.Create<ConfigureSqlParametersPageEx>(() => new ConfigureSqlParametersPageEx(model, parameterService));
		}
		protected ConfigureSqlParametersPageEx(DataSourceWizardModelBase model, IParameterService parameterService)
			: base(model, parameterService) {
		}
		/// <summary>
		/// Holds the last value assigned to CanFinish and stays false until the first assignment.
		/// </summary>
		bool canGoForward;
		public override bool CanFinish {
			get {
				return false;
			}
			protected set {
				canGoForward = value;
			}
		}
		public override bool CanGoForward {
			get {
				return canGoForward;
			}
			// Assignments to CanGoForward are dropped, so only the CanFinish setter changes what
			// the getter returns.
			protected set {
			}
		}
		protected override void NavigateToNextPage() {
			CancelEventArgs e = new CancelEventArgs();
			// e.Cancel is not read after this call, so navigation goes ahead whatever OnFinish
			// sets.
			OnFinish(e);
			var reportWizardModel = ((ReportDataSourceWizardModel)model).ReportWizardModel;
			var wizardService = reportWizardModel.GetRequiredService<IWizardService>();
			wizardService.Navigate(SelectColumnsPage.Create(reportWizardModel));
		}
	}
}
