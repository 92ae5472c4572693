/*
 * Wraps the data-source-type choice page so that ViewModelSource builds it as a POCO view model
 * and so that going back from it does nothing.
 */
using DevExpress.Mvvm.DataAnnotations;
using DevExpress.Mvvm.POCO;
using DevExpress.Xpf.DataAccess.DataSourceWizard;
using System.ComponentModel;
using DevExpress.Xpf.DataAccess.ObjectBinding.Widgets;
using DevExpress.Xpf.DataAccess.SqlDataSource.Widgets;

namespace DevExpress.Xpf.Reports.UserDesigner.ReportWizard.Pages {
	public class ChooseDataSourceTypePageEx : ChooseDataSourceTypePage {
		public static ChooseDataSourceTypePageEx Create(DataSourceWizardModelBase model) {
			return ViewModelSource.Create<ChooseDataSourceTypePageEx>(() => new ChooseDataSourceTypePageEx(model));
		}
		protected ChooseDataSourceTypePageEx(DataSourceWizardModelBase model) : base(model) {
		}
		/// <summary>
		/// This override is empty and does not call the base, so the base class's handling of a
		/// back request never runs for this page.
		/// </summary>
		protected override void OnGoBack(CancelEventArgs e) {
		}
	}
}
