/*
 * Presenter for the Entity Framework connection string page that turns off Finish and always turns
 * on Next.
 */
using DevExpress.DataAccess.Wizard;
using DevExpress.DataAccess.Wizard.Model;
using DevExpress.DataAccess.Wizard.Presenters;
using DevExpress.DataAccess.Wizard.Services;
using DevExpress.DataAccess.Wizard.Views;
using System;

namespace DevExpress.Xpf.Reports.UserDesigner.ReportWizard.Pages.DataSourcePresenters {
	public class ConfigureEFConnectionStringPageEx<TModel> : ConfigureEFConnectionStringPage<TModel> where TModel : IDataSourceModel {
		public ConfigureEFConnectionStringPageEx(IConfigureEFConnectionStringPageView view, IWizardRunnerContext context, IConnectionStorageService connectionStorage)
			: base(view, context, connectionStorage) {
		}
		public override bool FinishEnabled { get { return false; } }
		public override bool MoveNextEnabled { get { return true; } }
		/// <summary>
		/// When shouldChooseStoredProcedure is false, Next goes to ChooseEFDataMemberPage for the
		/// same model type; otherwise the base picks the next page.
		/// </summary>
		public override Type GetNextPageType() {
			if(shouldChooseStoredProcedure)
				return base.GetNextPageType();
			else
				return typeof(ChooseEFDataMemberPage<TModel>);
		}
	}
}
