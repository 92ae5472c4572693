/*
 * Records report designer edits (adding items, removing items and setting properties) as actions
 * on the given transaction. Components are mapped to diagram models through reportModel.Factory,
 * except the report object itself, which maps to reportModel. A property is first looked up on the
 * diagram item, with "Name" renamed to "ControlName". If the diagram item has no such property,
 * the component's own TypeDescriptor property is used instead. When the new value is a component,
 * the target, the new value and the old value are all held as finders and looked up again whenever
 * the transaction's delegates run.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq.Expressions;
using DevExpress.Diagram.Core;
using DevExpress.Diagram.Core.Native;
using DevExpress.Mvvm.Native;
using DevExpress.Utils;
using DevExpress.XtraReports.UI;
using DevExpress.Xpf.Reports.UserDesigner.XRDiagram;
namespace DevExpress.Xpf.Reports.UserDesigner.Native {
	public class XRChangeService : IXRChangeService {
		readonly XtraReportDiagramItem reportModel;
		public ITransaction Transaction { get; private set; }
		public XRChangeService(XtraReportDiagramItem reportModel, ITransaction transaction) {
			Guard.ArgumentNotNull(reportModel, "reportModel");
			Guard.ArgumentNotNull(transaction, "transaction");
			this.reportModel = reportModel;
			Transaction = transaction;
		}
		public void RemoveItem(IComponent component) {
			Guard.ArgumentNotNull(component, "component");
			XRDiagramItem item = reportModel.Factory.GetModel(component);
			AddRemoveActions.RemoveItem(Transaction, item);
		}
		public void AddItem(IComponent component, IComponent owner = null) {
			Guard.ArgumentNotNull(component, "component");
			XRDiagramItem item = reportModel.Factory.GetModel(component);
			// A null owner puts the item directly under the report model rather than under another
			// control.
			IDiagramItem parent = owner == null ? (IDiagramItem)reportModel : reportModel.Factory.GetModel(owner);
			AddRemoveActions.AddItem(Transaction, item, parent);
		}
		/// <summary>
		/// Maps a report control property name to the diagram item property that stands for it.
		/// FindPropertyDescriptor applies the map, so a request for "Name" targets "ControlName".
		/// </summary>
		static readonly Dictionary<string, string> diagramPropertyByXRControlNames = new Dictionary<string, string>() {
			{ "Name", "ControlName" }
		};
		/// <summary>
		/// Holds finders rather than objects for the target, the new value and the old value, plus
		/// the descriptor that writes to the target.
		/// </summary>
		class ComponentSetPropertyState {
			public readonly IItemFinder<object> ComponentFinder;
			public readonly IItemFinder<object> NewValueFinder;
			public readonly IItemFinder<object> OldValueFinder;
			public readonly PropertyDescriptor PropertyDescriptor;
			public ComponentSetPropertyState(IItemFinder<object> componentFinder, IItemFinder<object> newValueFinder, IItemFinder<object> oldValueFinder, PropertyDescriptor propertyDescriptor) {
				ComponentFinder = componentFinder;
				NewValueFinder = newValueFinder;
				OldValueFinder = oldValueFinder;
				PropertyDescriptor = propertyDescriptor;
			}
		}
		public void SetProperty<T>(T component, Expression<Func<T, object>> propertyExpression, IComponent value) where T : class, IComponent {
			Guard.ArgumentNotNull(component, "component");
			Guard.ArgumentNotNull(propertyExpression, "propertyExpression");
			string propertyName = ExpressionHelper.GetPropertyName(propertyExpression);
			ComponentSetPropertyState state = PrepareStateForComponentSetPropertyChanging(component, propertyName, value);
			// The first delegate writes the new value and the second writes the old one back. Both
			// resolve every object through the finders at the moment they run, not when the state
			// was built.
			Transaction.Execute(state,
				x => {
					object componentItem = x.ComponentFinder.FindItem();
					object newValueItem = x.NewValueFinder.FindItem();
					x.PropertyDescriptor.SetValue(componentItem, newValueItem);
					return x;
				},
				x => {
					object componentItem = x.ComponentFinder.FindItem();
					object oldValueItem = x.OldValueFinder.FindItem();
					x.PropertyDescriptor.SetValue(componentItem, oldValueItem);
					return x;
				});
		}
		public void SetProperty<T>(T component, Expression<Func<T, object>> propertyExpression, object value) where T : class, IComponent {
			Guard.ArgumentNotNull(component, "component");
			Guard.ArgumentNotNull(propertyExpression, "propertyExpression");
			// Component values go to the finder-based overload. The cast is what selects that
			// overload: without it, the object-typed value would bind to this method again and
			// recurse.
			if (value is IComponent) {
				SetProperty(component, propertyExpression, (IComponent)value);
				return;
			}
			string propertyName = ExpressionHelper.GetPropertyName(propertyExpression);
			IDiagramItem diagramItem = GetDiagramItem(component);
			PropertyDescriptor propertyDescriptor = FindPropertyDescriptor(diagramItem, propertyName);
			// Diagram item properties win. Only when none matches is the component's own property
			// set, with the component located through GetComponentFinder.
			if (propertyDescriptor != null) {
				PropertyActions.SetProperty(Transaction, value, diagramItem, propertyDescriptor, x => x.GetFinder());
				return;
			}
			PropertyDescriptor componentPropertyDescriptor = TypeDescriptor.GetProperties(component)[propertyName];
			PropertyActions.SetProperty(Transaction, value, component, componentPropertyDescriptor, GetComponentFinder<T>);
		}
		/// <summary>
		/// Captures the current value before any change so it can be written back later. It also
		/// picks what the descriptor writes to: the diagram item when it exposes the property,
		/// otherwise the underlying XR object reached through XRObjectItemFinder.
		/// </summary>
		ComponentSetPropertyState PrepareStateForComponentSetPropertyChanging<T>(T component, string propertyName, IComponent value) where T : class, IComponent {
			IItemFinder<IComponent> valueItemFinder = GetComponentFinder(value);
			IDiagramItem propertyContainer = GetDiagramItem(component);
			DiagramItemFinder componentDiagramItemFinder = propertyContainer.GetFinder();
			PropertyDescriptor liveDescriptor = FindPropertyDescriptor(propertyContainer, propertyName);
			if (liveDescriptor != null) {
				// Read now, before Execute runs the setter, so this is the value in place before
				// the edit.
				object oldValue = liveDescriptor.GetValue(propertyContainer);
				IItemFinder<object> oldValueFinder = GetFinder(oldValue);
				return new ComponentSetPropertyState(new DelegateItemFinder<object>(() => componentDiagramItemFinder.FindItem()),
					new DelegateItemFinder<object>(() => valueItemFinder.FindItem()), oldValueFinder, liveDescriptor);
			}
			PropertyDescriptor componentPropertyDescriptor = TypeDescriptor.GetProperties(component)[propertyName];
			object oldComponentValue = componentPropertyDescriptor.GetValue(component);
			IItemFinder<object> oldComponentValueFinder = GetFinder(oldComponentValue);
			return new ComponentSetPropertyState(new XRObjectItemFinder<object>(propertyContainer), new DelegateItemFinder<object>(() => valueItemFinder.FindItem()),
													  oldComponentValueFinder, componentPropertyDescriptor);
		}
		/// <summary>
		/// The report object gets its own XtraReportFinder, and any other component is found
		/// through its diagram model. The cast through object is needed because XtraReportFinder is
		/// not statically known to be an IItemFinder&lt;T&gt; for an arbitrary T.
		/// </summary>
		IItemFinder<T> GetComponentFinder<T>(T component) where T : class, IComponent {
			if (component == null)
				return new NullItemFinder<T>();
			if(reportModel.XRObject == (object)component)
				return (IItemFinder<T>)(object)new XtraReportFinder(reportModel.XRObject);
			XRDiagramItem item = reportModel.Factory.GetModel(component);
			return new ComponentItemFinder<T>(item);
		}
		/// <summary>
		/// Components and diagram items get finders that locate them again later. Any other value,
		/// such as a number or a string, is handed to FakeFinder directly.
		/// </summary>
		IItemFinder<object> GetFinder(object value) {
			if (value == null)
				return new NullItemFinder<object>();
			IComponent component = value as IComponent;
			if (component != null) {
				IItemFinder<IComponent> componentFinder = GetComponentFinder(component);
				return new DelegateItemFinder<object>(() => componentFinder.FindItem());
			}
			IDiagramItem diagramItem = value as IDiagramItem;
			if (diagramItem != null) {
				DiagramItemFinder finder = diagramItem.GetFinder();
				return new DelegateItemFinder<object>(() => finder.FindItem());
			}
			return new FakeFinder<object>(value);
		}
		/// <summary>
		/// For example, "Name" becomes "ControlName" before the lookup, while other names pass
		/// through unchanged. The result is null when the diagram item has no property of that
		/// name.
		/// </summary>
		static PropertyDescriptor FindPropertyDescriptor(IDiagramItem diagramItem, string propertyName) {
			string diagramPropertyName;
			if(diagramPropertyByXRControlNames.TryGetValue(propertyName, out diagramPropertyName))
				propertyName = diagramPropertyName;
			PropertyDescriptorCollection properties = PropertyDescriptorHelper.GetPropertyDescriptors(diagramItem);
			return properties[propertyName];
		}
		IDiagramItem GetDiagramItem(IComponent component) {
			// Comparing against XRObject routes the report itself to reportModel, because that
			// object is compared directly rather than looked up through the factory.
			return reportModel.XRObject != component ? (IDiagramItem)reportModel.Factory.GetModel(component) : reportModel;
		}
	}
}
