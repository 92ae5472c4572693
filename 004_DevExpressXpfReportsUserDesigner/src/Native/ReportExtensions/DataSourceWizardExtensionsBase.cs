/*
 * Adds a data source produced by the data source wizard to the report being designed. It gives the
 * source the report's printing system as its connection provider and a unique name. In one
 * selection-restoring transaction it adds the source as a diagram item and assigns it, plus its
 * DataMember for data components, to the object that SelectedObject returns in subclasses.
 */
using System.ComponentModel;
using System.ComponentModel.Design;
using DevExpress.DataAccess;
using DevExpress.DataAccess.Wizard.Services;
using DevExpress.Diagram.Core.Native;
using DevExpress.Mvvm.Native;
using DevExpress.Utils;
using DevExpress.Xpf.DataAccess.Native;
using DevExpress.Xpf.Reports.UserDesigner.XRDiagram;

namespace DevExpress.Xpf.Reports.UserDesigner.Native.ReportExtensions {
    public abstract class DataSourceWizardExtensionsBase : IDataSourceWizardExtensions {
        protected readonly XtraReportDiagramItem ReportModel;

        protected DataSourceWizardExtensionsBase(XtraReportDiagramItem reportModel) {
            ReportModel = reportModel;
        }

        /// <summary>
        /// Sources that are not components are ignored.
        /// </summary>
        public void AddNewDataSource(object source) {
            IComponent dataSource = source as IComponent;
            if(dataSource == null)
                return;
            (dataSource as IServiceContainer).Do(x => {
                // Only sources that are service containers get the report's PrintingSystem as
                // their IConnectionProviderService.
                x.OptionalReplaceService<IConnectionProviderService>(ReportModel.XRObject.PrintingSystem);
            });

            IDataComponent dataComponent = dataSource as IDataComponent;
            DesignSite.DesignerHost designerHost = ReportModel.DesignerHost as DesignSite.DesignerHost;
            if(dataComponent != null && designerHost != null) {
                // A unique name is assigned only when the source is a data component and the host
                // is the designer's own DesignerHost.
                dataComponent.Name = designerHost.CreateValidName(dataComponent.GetType());
            }
            var diagram = ReportModel.Diagram;
            SelectionActions.ExecuteWithSelectionRestore(diagram, t => SetDataProperties(t, dataSource), null);
        }
        /// <summary>
        /// Target of the DataSource and DataMember assignments; it is read again at each use inside
        /// the transaction.
        /// </summary>
        protected abstract object SelectedObject { get; }
        
        void SetDataProperties(ITransaction transaction, object dataSource) {
            // The source is marked as new before the factory is asked for its model, and the
            // resulting item is added under the report.
            ReportModel.Factory.MarkAsNew(dataSource);
            var item = ReportModel.Factory.GetModel(dataSource).GetXRModel() as XRComponentDiagramItemBase;
            AddRemoveActions.AddItem(transaction, item, ReportModel);
            var prop = PropertyDescriptorHelper.GetPropertyDescriptors(SelectedObject)["DataSource"];
            // Do skips the assignment when SelectedObject has no DataSource property, so the
            // source is still added to the report.
            prop.Do(property => {
                PropertyActions.SetProperty(transaction, dataSource, SelectedObject, property, x => new FakeFinder<object>(SelectedObject));
            });
            // Only data components also carry their own DataMember over to the selected object.
            if(dataSource is IDataComponent) {
                var propDataMember = PropertyDescriptorHelper.GetPropertyDescriptors(SelectedObject)["DataMember"];
                propDataMember.Do(property => {
                    PropertyActions.SetProperty(transaction, ((IDataComponent)dataSource).DataMember, SelectedObject, property, x => new FakeFinder<object>(SelectedObject));
                });
            }
        }
    }
}
