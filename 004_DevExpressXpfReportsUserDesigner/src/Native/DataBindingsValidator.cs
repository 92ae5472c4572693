/*
 * Removes references to a component that is being deleted from an XtraReport, so no data container
 * or control binding still points at it. ValidateDataBindings first clears any data container
 * whose source is the component. It then walks every non-band control and either nulls data
 * bindings that use the component or removes bindings to a removed parameter. Each change is
 * recorded through ITransaction.Execute as a redo/undo pair. Objects are found again through
 * finders on each run rather than held directly, and each undo returns an object with the same
 * members as the initial state so redo can run again from it.
 */
using System.Collections.Generic;
using DevExpress.Data;
using DevExpress.Data.Native;
using DevExpress.Diagram.Core.Native;
using DevExpress.Mvvm.Native;
using DevExpress.Utils;
using DevExpress.XtraReports.Native;
using DevExpress.XtraReports.Serialization;
using DevExpress.XtraReports.UI;
using System.Linq;
using DevExpress.Xpf.Reports.UserDesigner.XRDiagram;

namespace DevExpress.Xpf.Reports.UserDesigner.Native {
    public static class DataBindingsValidator {
		public static void ValidateDataBindings(this XtraReportDiagramItem reportItem, ITransaction transaction, System.ComponentModel.IComponent removedComponent) {
			Guard.ArgumentNotNull(transaction, "transaction");
			// Guard throws for a null transaction; a null removed component means there is nothing
			// to clear.
			if (removedComponent == null) return;

			ValidateDataSources(reportItem, transaction, removedComponent);
			ValidateControlBindings(reportItem, transaction, removedComponent);
		}

		static void ValidateDataSources(this XtraReportDiagramItem reportItem, ITransaction transaction, System.ComponentModel.IComponent removedComponent) {
			EnumerateDataContainers(reportItem.XRObject).ForEach(dataContainerBase => {
				// Only list-source components can serve as a container's DataSource, so other
				// components leave every container untouched.
				if (!BindingHelper.IsListSource(removedComponent)) return;
				var dataSource = dataContainerBase.DataSource;
				// A container matches when its source is the component itself or converts to it as
				// a DataSet; all other containers are skipped.
				if (!Equals(dataSource, removedComponent) && !Equals(DataSourceHelper.ConvertToDataSet(dataSource), removedComponent)) return;
				ClearDataSource(reportItem, transaction, dataContainerBase, removedComponent);
			});
		}

		static void ClearDataSource(XtraReportDiagramItem reportItem, ITransaction transaction, IDataContainerBase dataContainerBase, System.ComponentModel.IComponent removedComponent) {
			// The container goes into FakeFinder as the instance itself, while the removed
			// component is reached through its diagram item and a DiagramItemFinder.
			var dataContainerFinder = new FakeFinder<IDataContainerBase>(dataContainerBase);
			var removedComponentItem = (XRDiagramItem)reportItem.Factory.GetModel(removedComponent);
			var removedComponentFinder = new DiagramItemFinder(removedComponentItem);

			transaction.Execute(
				new {DataContainerFinder = dataContainerFinder, RemovedComponentFinder = removedComponentFinder},
				redo => {
					var dataContainer = redo.DataContainerFinder.FindItem();
					// DataMember is read before the source is cleared and carried to undo, which
					// writes it back after restoring the source.
					string dataMember = dataContainer.DataMember;
					dataContainer.DataSource = null;
					MayBe.Do(dataContainer as IDataContainer, x => { x.DataAdapter = null; });
					return new {DataContainerFinder = redo.DataContainerFinder, DataSourceFinder = redo.RemovedComponentFinder, DataMember = dataMember};
				},
				undo => {
					var dataContainerToRestore = undo.DataContainerFinder.FindItem();
					var dataSourceToRestore = (XRDiagramItem)undo.DataSourceFinder.FindItem();
					dataContainerToRestore.DataSource = dataSourceToRestore.XRObject;
					dataContainerToRestore.DataMember = undo.DataMember;
					// After the source is reattached, UpdateDataSources is called on the report
					// item.
					reportItem.UpdateDataSources();
					return new {DataContainerFinder = undo.DataContainerFinder, RemovedComponentFinder = undo.DataSourceFinder};
				});
		}

		static void ValidateControlBindings(this XtraReportDiagramItem reportItem, ITransaction transaction, System.ComponentModel.IComponent removedComponent) {
			// The enumerator walks components nested under all bands; bands themselves are skipped
			// below, so only controls are checked.
			var enumerator = new NestedComponentEnumerator(reportItem.XRObject.Bands);
			while(enumerator.MoveNext()) {
				if(enumerator.Current is Band) continue;
				// A removed Parameter is matched against binding parameters; any other component
				// is matched against binding data sources.
				if(removedComponent is XtraReports.Parameters.Parameter) {
					enumerator.Current.ClearParameterBindings(reportItem, transaction, (XtraReports.Parameters.Parameter)removedComponent);
				} else {
					enumerator.Current.ClearDataBindings(reportItem, transaction, removedComponent);
				}
			}
		}

		static void ClearDataBindings(this XRControl control, XtraReportDiagramItem reportItem, ITransaction transaction, System.ComponentModel.IComponent removedComponent) {
			var controlItem = (XRDiagramItem)reportItem.Factory.GetModel(control);
			var removedComponentItem = (XRDiagramItem)reportItem.Factory.GetModel(removedComponent);
			// No transaction step is recorded when no binding on this control references the
			// component.
			if(!control.GetInvalidDataBindings(removedComponent).Any()) return;
			transaction.Execute(
				new {ControlFinder = new DiagramItemFinder(controlItem), RemovedComponentFinder = new DiagramItemFinder(removedComponentItem)},
				redo => {
					var currentControl = ((XRControlDiagramItem)redo.ControlFinder.FindItem()).XRObject;
					System.ComponentModel.IComponent currentRemovedComponent = ((XRComponentDiagramItem)redo.RemovedComponentFinder.FindItem()).XRObject;
					// Bindings are read from the control the finder returns, so a re-created
					// diagram item is followed rather than the instance captured at the first run.
					var removedBindings = currentControl.GetInvalidDataBindings(currentRemovedComponent);
					removedBindings.ForEach(x => { x.DataSource = null; });
					// Only property names go to undo. For example, bindings on Text and Tag give
					// ["Text", "Tag"], and undo reassigns DataBindings["Text"] and
					// DataBindings["Tag"] to the restored component.
					return new {ControlFinder = redo.ControlFinder, RestoredComponentFinder = redo.RemovedComponentFinder, BindingProperties = removedBindings.Select(x => x.PropertyName).ToArray()};
				},
				undo => {
					var currentControl = ((XRControlDiagramItem)undo.ControlFinder.FindItem()).XRObject;
					var restoredComponent = ((XRDiagramItem)undo.RestoredComponentFinder.FindItem()).XRObject;
					undo.BindingProperties.ForEach(property => { currentControl.DataBindings[property].DataSource = restoredComponent; });
					return new {ControlFinder = undo.ControlFinder, RemovedComponentFinder = undo.RestoredComponentFinder};
				});
		}

		static void ClearParameterBindings(this XRControl control, XtraReportDiagramItem reportItem, ITransaction transaction, XtraReports.Parameters.Parameter removedParameter) {
			// Each parameter binding gets its own transaction step, and the binding is removed
			// outright instead of having a field nulled.
			control.GetInvalidParameterBindings(removedParameter).ForEach(
				x => {
					var controlItem = (XRDiagramItem)reportItem.Factory.GetModel(control);
					transaction.Execute(
						new {ControlFinder = new DiagramItemFinder(controlItem), XRBindingFinder = new FakeFinder<XRBinding>(x)},
						redo => {
							var currentControl = ((XRControlDiagramItem)redo.ControlFinder.FindItem()).XRObject;
							var binding = redo.XRBindingFinder.FindItem();
							currentControl.DataBindings.Remove(binding);
							var parameterDiagramItem = (XRDiagramItem)reportItem.Factory.GetModel(binding.Parameter);
							// Property name and format string are saved so undo can build an
							// equivalent binding, because the removed one is not kept.
							return new {ControlFinder = redo.ControlFinder, XRBindingProperty = binding.PropertyName, binding.FormatString, ParameterFinder = new DiagramItemFinder(parameterDiagramItem)};
						},
						undo => {
							var currentControl = ((XRControlDiagramItem)undo.ControlFinder.FindItem()).XRObject;
							var parameter = ((ParameterDiagramItem)undo.ParameterFinder.FindItem()).XRObject;
							var binding = new XRBinding(parameter, undo.XRBindingProperty, undo.FormatString);
							currentControl.DataBindings.Add(binding);
							// The new binding is returned in a FakeFinder, so a later redo removes
							// this instance rather than the original one.
							return new {ControlFinder = undo.ControlFinder, XRBindingFinder = new FakeFinder<XRBinding>(binding)};
						});
				});
		}
		/// <summary>
		/// True when any binding references the component by reference, either as data source or as
		/// parameter.
		/// </summary>
		static bool ContainsInvalidBindings(this XRControl control, System.ComponentModel.IComponent removedComponent) {
			return control.GetInvalidDataBindings(removedComponent).Any() || control.GetInvalidParameterBindings(removedComponent).Any();
		}

		static IEnumerable<XRBinding> GetInvalidDataBindings(this XRControl control, System.ComponentModel.IComponent removedComponent) {
			// ToArray fixes the matches so later edits to the bindings or the collection do not
			// change what callers iterate.
			return control.DataBindings.Where(x => ReferenceEquals(x.DataSource, removedComponent)).ToArray();
		}

		static IEnumerable<XRBinding> GetInvalidParameterBindings(this XRControl control, System.ComponentModel.IComponent removedComponent) {
			return control.DataBindings.Where(x => ReferenceEquals(x.Parameter, removedComponent)).ToArray();
		}

		static IEnumerable<IDataContainerBase> EnumerateDataContainers(XtraReport rootReport) {
			return new DataContainerEnumerator().EnumerateDataContainers(rootReport);
		}
	}
}
