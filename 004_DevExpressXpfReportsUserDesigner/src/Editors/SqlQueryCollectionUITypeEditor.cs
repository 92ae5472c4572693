/*
 * Edits the SQL query list of the SqlDataSource selected in the report designer. When ReportModel
 * changes, the editor caches that data source and a parameter service. On load it reads the wizard
 * dialog title from a theme style and opens the connection, closing its window if that throws.
 * Adding or editing a query builds a view model with a loaded database schema and shows it through
 * the data source wizard dialog service; on OK the resulting query is appended, or swapped in at
 * the selected position. The splash screen and message box services back the wait form activator
 * and exception handler that connection opening and schema loading share.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Input;
using DevExpress.Data;
using DevExpress.DataAccess.Native.Sql;
using DevExpress.DataAccess.Sql;
using DevExpress.DataAccess.Wizard;
using DevExpress.DataAccess.Wizard.Model;
using DevExpress.DataAccess.Wizard.Native;
using DevExpress.DataAccess.Wizard.Presenters;
using DevExpress.DataAccess.Wizard.Services;
using DevExpress.Diagram.Core;
using DevExpress.Diagram.Core.Native;
using DevExpress.Diagram.Core.Native.EditCollectionHelper;
using DevExpress.Mvvm;
using DevExpress.Mvvm.DataAnnotations;
using DevExpress.Mvvm.Native;
using DevExpress.Mvvm.POCO;
using DevExpress.Mvvm.UI;
using DevExpress.Mvvm.UI.Interactivity;
using DevExpress.Mvvm.UI.Native;
using DevExpress.Utils;
using DevExpress.Xpf.DataAccess.WaitForm;
using DevExpress.Xpf.DataAccess.DataSourceWizard;
using DevExpress.Xpf.Grid;
using DevExpress.Xpf.Reports.UserDesigner.Native;
using DevExpress.Xpf.Reports.UserDesigner.Native.ReportExtensions;
using DevExpress.Xpf.Reports.UserDesigner.Themes;

namespace DevExpress.Xpf.Reports.UserDesigner.Editors {
	/// <summary>
	/// Items are added only through AddItem with a null item, which takes the query from the
	/// wizard; CreateItem is not supported.
	/// </summary>
	public class SqlQueryCollectionUITypeEditor : ReportDesignerSingleSelectionCollectionEditor {
		public static readonly DependencyProperty DataSourceWizardServiceTemplateProperty;
		/// <summary>
		/// Each accessor is assigned by RegisterServiceTemplateProperty in the static constructor
		/// and is called only through the matching DoWith method below.
		/// </summary>
		static readonly Action<SqlQueryCollectionUITypeEditor, Action<IDialogService>> dataSourceWizardServiceAccessor;
		public static readonly DependencyProperty SplashScreenServiceTemplateProperty;
		static readonly Action<SqlQueryCollectionUITypeEditor, Action<ISplashScreenService>> splashScreenServiceAccessor;
		public static readonly DependencyProperty MessageBoxServiceTemplateProperty;
		static readonly Action<SqlQueryCollectionUITypeEditor, Action<IMessageBoxService>> messageBoxServiceAccessor;
		/// <summary>
		/// Both are built in the constructor over the splash screen and message box services, and
		/// are passed to every connection open and schema load.
		/// </summary>
		readonly IWaitFormActivator waitFormActivator;
		readonly IExceptionHandler exceptionHandler;
		/// <summary>
		/// Set once in the Loaded handler and used as the dialog title for both adding and editing;
		/// it is null until Loaded has run.
		/// </summary>
		string title;
		/// <summary>
		/// Null whenever ReportModel is null, yet AddItem, EditQuery and OnClosing dereference it
		/// without a check.
		/// </summary>
		SqlDataSource dataSource;
		readonly ICommand editQueryCommand;
		ReportDesignerParameterService reportDesignerParameterService;
		static SqlQueryCollectionUITypeEditor() {
			DependencyPropertyRegistrator<SqlQueryCollectionUITypeEditor> registrator = DependencyPropertyRegistrator<SqlQueryCollectionUITypeEditor>.New();
			// The registrator is threaded through all three registrations, and only the last call
			// in the chain also overrides the default style key.
			registrator = ServiceTemplatePropertyRegistrator.RegisterServiceTemplateProperty<SqlQueryCollectionUITypeEditor, IDialogService>(registrator, d => d.DataSourceWizardServiceTemplate, out DataSourceWizardServiceTemplateProperty, out dataSourceWizardServiceAccessor, null);
			registrator = ServiceTemplatePropertyRegistrator.RegisterServiceTemplateProperty<SqlQueryCollectionUITypeEditor, ISplashScreenService>(registrator, d => d.SplashScreenServiceTemplate, out SplashScreenServiceTemplateProperty, out splashScreenServiceAccessor, null);
			ServiceTemplatePropertyRegistrator.RegisterServiceTemplateProperty<SqlQueryCollectionUITypeEditor, IMessageBoxService>(registrator, d => d.MessageBoxServiceTemplate, out MessageBoxServiceTemplateProperty, out messageBoxServiceAccessor, null).
				OverrideDefaultStyleKey();
		}
		public SqlQueryCollectionUITypeEditor() {
			waitFormActivator = new WaitFormActivator(DoWithSplashScreenService);
			exceptionHandler = new ExceptionHandler(DoWithMessageBoxService);
			// The handler unsubscribes itself, so the title lookup and the connection check run on
			// the first load only.
			Loaded += SqlQueryCollectionUITypeEditor_Loaded;
			editQueryCommand = DelegateCommandFactory.Create(EditQuery);
		}
		public ICommand EditQueryCommand {
			get { return editQueryCommand; }
		}
		public override void OnApplyTemplate() {
			base.OnApplyTemplate();
			// The template must supply a part named gridControl whose data controller is a
			// BaseGridController; otherwise a cast or null reference exception is thrown here.
			GridControl gridControl = (GridControl) GetTemplateChild("gridControl");
			BaseGridController controller = (BaseGridController) gridControl.DataController;
			controller.KeepFocusedRowOnUpdate = false;
			controller.AllowCurrentControllerRow = false;
		}
		void SqlQueryCollectionUITypeEditor_Loaded(object sender, RoutedEventArgs e) {
			Loaded -= SqlQueryCollectionUITypeEditor_Loaded;
			Style style = (Style) FindResource(new ReportDesignerThemeKeyExtension { ResourceKey = ReportDesignerThemeKeys.DataSourceWizardDialogStyle });
			// First throws if the style has no setter for Window.TitleProperty.
			title = (string) style.With(x => x.Setters.OfType<Setter>().First(s => s.Property == Window.TitleProperty).Value);
			try {
				ConnectionHelper.OpenConnection(dataSource.Connection, exceptionHandler, waitFormActivator);
			} catch(Exception ex) {
				// First throws if no CurrentWindowService behavior is attached to this editor; the
				// window is looked up before the message box is shown.
				CurrentWindowService windowService = Interaction.GetBehaviors(this).OfType<CurrentWindowService>().First();
				DoWithMessageBoxService(dialog => dialog.ShowMessage(ex.Message, "Error", MessageButton.OK, MessageIcon.Error));
				windowService.ActualWindow.Close();
			}
		}
		protected void DoWithDataSourceWizardService(Action<IDialogService> action) {
			dataSourceWizardServiceAccessor(this, action);
		}
		public DataTemplate DataSourceWizardServiceTemplate { get { return (DataTemplate) GetValue(DataSourceWizardServiceTemplateProperty); } set { SetValue(DataSourceWizardServiceTemplateProperty, value); } }
		protected void DoWithSplashScreenService(Action<ISplashScreenService> action) {
			splashScreenServiceAccessor(this, action);
		}
		public DataTemplate SplashScreenServiceTemplate { get { return (DataTemplate) GetValue(SplashScreenServiceTemplateProperty); } set { SetValue(SplashScreenServiceTemplateProperty, value); } }
		protected void DoWithMessageBoxService(Action<IMessageBoxService> action) {
			messageBoxServiceAccessor(this, action);
		}
		public DataTemplate MessageBoxServiceTemplate { get { return (DataTemplate) GetValue(MessageBoxServiceTemplateProperty); } set { SetValue(MessageBoxServiceTemplateProperty, value); } }
		protected override void OnReportModelChanged(DependencyPropertyChangedEventArgs e) {
			base.OnReportModelChanged(e);
			if(ReportModel != null) {
				// The cast assumes the selected model wraps a SqlDataSource and throws for any
				// other object; a new parameter service is built for each model.
				dataSource = (SqlDataSource) ReportModel.SelectedModel.XRObject;
				reportDesignerParameterService = new ReportDesignerParameterService(ReportModel);
			} else {
				dataSource = null;
				reportDesignerParameterService = null;
			}
		}
		protected override void AddItem(object item) {
			if(item != null)
				throw new ArgumentException("Value should be null", "item");
			// The connection provider service is set on the data source before the connection is
			// checked and opened.
			dataSource.OptionalReplaceService<IConnectionProviderService>(ReportModel.XRObject.PrintingSystem);
			if(dataSource.Connection == null || !ConnectionHelper.OpenConnection(dataSource.Connection, exceptionHandler, waitFormActivator))
				return;
			SqlQueryCollectionUITypeEditorViewModel viewModel = CreateViewModel();
			MessageResult result = MessageResult.None;
			// The lambda writes result; if the accessor never runs the action, result stays None
			// and the method returns as if the dialog had been cancelled.
			DoWithDataSourceWizardService(dialog => result = dialog.ShowDialog(MessageButton.OKCancel, title, viewModel));
			// Starts as the model given to Create and is replaced once the wizard raises
			// ResultModelGenerated.
			ISqlDataSourceModel resultModel = viewModel.DataSourceModel;
			if(result != MessageResult.OK || resultModel == null)
				return;
			SqlQuery query = resultModel.Query;
			// The name is regenerated against the existing queries, so a new query never keeps a
			// name already present in dataSource.Queries.
			query.Name = dataSource.Queries.GenerateUniqueName(query);
			base.AddItem(query);
		}
		public override object CreateItem() {
			throw new NotSupportedException();
		}
		protected override void OnClosing() {
			base.OnClosing();
			// Both steps run only when the editor commits. The schema is rebuilt before
			// UpdateDataSources, so the data sources are refreshed from the new schema.
			if(ShouldCommitChanges) {
				dataSource.RebuildResultSchema();
				ReportModel.UpdateDataSources();
			}
		}
		void EditQuery() {
			// The dialog opens on a later dispatcher pass, so SelectedItem is checked when the
			// callback runs, not when the command fired.
			Dispatcher.BeginInvoke((Action) (() => {
				if(SelectedItem == null)
					return;
				DoWithDataSourceWizardService(dialog => {
					SqlQuery query = SelectionModelHelper<IDiagramItem, SqlQuery>.GetUnderlyingItem(SelectedItem);
					SqlQueryCollectionUITypeEditorViewModel viewModel = CreateViewModel(query);
					if(dialog.ShowDialog(MessageButton.OKCancel, title, viewModel) == MessageResult.OK) {
						ISqlDataSourceModel resultModel = viewModel.DataSourceModel;
						SqlQuery newQuery = resultModel.Query;
						// The edited query keeps the old name, so its position in the list and its
						// result schema entry stay under the same key; Cancel leaves both
						// unchanged.
						newQuery.Name = query.Name;
						ReplaceSelectedItem(newQuery);
						dataSource.SetResultSchemaPart(newQuery.Name, resultModel.DataSchema);
					}
				});
			}));
		}
		/// <summary>
		/// With no query this builds a model for a new one; custom SQL queries get a null schema,
		/// and the wizard opens on ConfigureQueryPage. Create throws when the parameter service is
		/// null, as it is while ReportModel is null.
		/// </summary>
		SqlQueryCollectionUITypeEditorViewModel CreateViewModel(SqlQuery query = null) {
			IDataSourceModel queryModel = new DataSourceModel();
			ISqlDataSourceModel model = queryModel;
			model.ConnectionName = dataSource.ConnectionName;
			model.DataConnection = dataSource.Connection;
			model.DataSchema = LoadDbSchema(query);
			model.Query = query;
			return SqlQueryCollectionUITypeEditorViewModel.Create(reportDesignerParameterService, queryModel, typeof(ConfigureQueryPage<IDataSourceModel>));
		}
		DBSchema LoadDbSchema(SqlQuery query) {
			DBSchema schema = null;
			// Custom SQL skips loading entirely and yields null. Select and table queries limit
			// loading to their own table names; for a null query or any other type, tableNames
			// stays null when passed to LoadSchema.
			if(!(query is CustomSqlQuery)) {
				UIDataLoader dataLoader = new UIDataLoader(waitFormActivator, exceptionHandler);
				string[] tableNames = null;
				SelectQuery selectQuery = query as SelectQuery;
				if(selectQuery != null) {
					tableNames = selectQuery.Tables.Select(t => t.Name).ToArray();
				} else {
					TableQuery tableQuery = query as TableQuery;
					if(tableQuery != null)
						tableNames = tableQuery.Tables.Select(t => t.Name).ToArray();
				}
				schema = dataLoader.LoadSchema(new DBSchemaProvider(), dataSource.Connection, tableNames);
			}
			return schema;
		}
		void ReplaceSelectedItem(SqlQuery item) {
			// The cast assumes EditableCollectionModel is this standalone query collection model
			// and throws otherwise.
			StandaloneCollectionModel<IDiagramItem, XRSqlQueryCollection, SqlQuery> queries = 
				(StandaloneCollectionModel<IDiagramItem, XRSqlQueryCollection, SqlQuery>) EditableCollectionModel;
			// Removing and inserting at the same index keeps the order: a query selected at index
			// 2 of 4 is replaced at index 2, and the new element there becomes the selection.
			int index = DevExpress.Xpf.Diagram.Native.IEnumerableExtensions.IndexOf<IMultiModel>(queries, SelectedItem);
			queries.RemoveAt(index);
			queries.Insert(index, item);
			SelectedItem = queries.ElementAt<IMultiModel>(index);
		}
	}
	/// <summary>
	/// ViewModelSource.Create generates a subclass that raises change notification for the virtual
	/// WizardModel and calls OnWizardModelChanged when it is set.
	/// </summary>
	[POCOViewModel]
	public class SqlQueryCollectionUITypeEditorViewModel {
		public static SqlQueryCollectionUITypeEditorViewModel Create(IParameterService parameterService, IDataSourceModel dataSourceModel, Type firstPageType) {
			Guard.ArgumentNotNull(parameterService, "parameterService");
			// Guard throws for a null parameter service; the data source model and first page type
			// are stored without checks.
			return ViewModelSource.Create(() => new SqlQueryCollectionUITypeEditorViewModel {
				ParameterService = parameterService,
				DataSourceModel = dataSourceModel,
				FirstPageType = firstPageType
			});
		}
		protected SqlQueryCollectionUITypeEditorViewModel() { }
		public IParameterService ParameterService { get; private set; }
		public Type FirstPageType { get; private set; }
		public IDataSourceModel DataSourceModel { get; private set; }
		public virtual DataSourceWizardModelBase WizardModel { get; set; }
		/// <summary>
		/// Every time a non-null wizard model is assigned, its ResultModelGenerated event is hooked
		/// so the generated model becomes DataSourceModel.
		/// </summary>
		protected void OnWizardModelChanged() {
			if(WizardModel != null)
				WizardModel.ResultModelGenerated += WizardModel_ResultModelGenerated;
		}
		void WizardModel_ResultModelGenerated(object sender, ModelGeneratedEventArgs e) {
			DataSourceModel = e.Model;
		}
	}
}
