/*
 * Adapts the object constructor parameters page. Finish is never offered and Next is always
 * available. The value assigned to CanFinish decides whether Next leads to column selection or to
 * the base next page.
 */
using System.ComponentModel;
using DevExpress.DataAccess.Wizard.Services;
using DevExpress.Mvvm;
using DevExpress.Mvvm.DataAnnotations;
using DevExpress.Mvvm.POCO;
using DevExpress.Xpf.DataAccess.DataSourceWizard;

namespace DevExpress.Xpf.Reports.UserDesigner.ReportWizard.Pages {
	public class ObjectConstructorParametersPageEx : ObjectConstructorParametersPage {
		public static ObjectConstructorParametersPage Create(DataSourceWizardModelBase model, IParameterService parameterService) {
			return ViewModelSource.Create<ObjectConstructorParametersPageEx>(() => new ObjectConstructorParametersPageEx(model, parameterService));
		}
		protected ObjectConstructorParametersPageEx(DataSourceWizardModelBase model, IParameterService parameterService) : base(model, parameterService) {
		}
		/// <summary>
		/// Holds the last value assigned to CanFinish; when it is true, Next goes to
		/// SelectColumnsPage.
		/// </summary>
		bool canChooseColumns;
		public override bool CanFinish {
			get {
				return false;
			}
			protected set {
				canChooseColumns = value;
			}
		}
		public override bool CanGoForward {
			get { return true; }
			protected set {
			}
		}
		protected override void NavigateToNextPage() {
			// The cast runs before the branch, so a model that is not a
			// ReportDataSourceWizardModel throws even when base navigation would follow.
			var reportWizardModel = ((ReportDataSourceWizardModel)model).ReportWizardModel;
			if(canChooseColumns) {
				CancelEventArgs e = new CancelEventArgs();
				// OnFinish runs first, and its e.Cancel result is not checked before navigating.
				OnFinish(e);
				var wizardService = reportWizardModel.GetRequiredService<IWizardService>();
				wizardService.Navigate(SelectColumnsPage.Create(reportWizardModel));
			} else
				base.NavigateToNextPage();
		}
	}
}
