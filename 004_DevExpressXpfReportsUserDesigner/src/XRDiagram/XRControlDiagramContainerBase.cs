/*
 * Base for diagram items that hold child controls. It keeps three views in step: the wrapped
 * control collection, the nested diagram items drawn on a template canvas, and an ordered list of
 * child items for the report explorer. InitializeCore wraps the controls into Components, binds
 * them to Items, and builds the explorer list. That list then follows Components changes and each
 * child's LocationChanged event, so its order tracks control positions. The concrete subclass adds
 * auto-adjusting bounds and a container layout behavior.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Markup;
using DevExpress.Diagram.Core;
using DevExpress.Diagram.Core.Native;
using DevExpress.Mvvm.Native;
using DevExpress.Mvvm.UI.Native;
using DevExpress.Xpf.Diagram;
using DevExpress.Xpf.Reports.UserDesigner.Native;
using DevExpress.Xpf.Reports.UserDesigner.ReportExplorer;
using DevExpress.Xpf.Reports.UserDesigner.ReportExplorer.Native;
using DevExpress.XtraReports.UI;

namespace DevExpress.Xpf.Reports.UserDesigner.XRDiagram {
	[ContentProperty("Items")]
	[TemplatePart(Name = ItemsPanelName, Type = typeof(Canvas))]
	public abstract class XRControlDiagramContainerBase : XRControlDiagramItem, IReportExplorerContainerItem, IInsertTarget, IXRDiagramContainer {
		protected const string ItemsPanelName = "ItemsPanel";
		/// <summary>
		/// Explorer view of the children, sorted by ControlComparer. It stays null until
		/// InitializeCore runs the first reset.
		/// </summary>
		private ObservableCollection<IReportExplorerItem> items;
		private Canvas panel;
		/// <summary>
		/// Runs once per type: it turns off rotation, clips content to bounds, and gives this type
		/// its own default style key.
		/// </summary>
		static XRControlDiagramContainerBase() {
			AssemblyInitializer.Init();
			DependencyPropertyRegistrator<XRControlDiagramContainerBase>.New()
				.OverrideMetadata(DiagramItem.CanRotateProperty, false)
				.OverrideMetadata(UIElement.ClipToBoundsProperty, true)
				.OverrideDefaultStyleKey();
		}
		/// <summary>
		/// Passed to BindDiagramItems to choose whether Items mirror Components in the same or
		/// reversed order.
		/// </summary>
		protected abstract bool ReverseItemsOrder { get; }
		protected internal virtual bool CanAddItem(DiagramItem item) {
			return false;
		}
		public XRControlDiagramContainerBase(bool supportInplaceEditing)
			: base(supportInplaceEditing) {
			Items = CreateDiagramItemCollection();
		}
		public DiagramItemCollection Items { get; private set; }
		protected internal sealed override IList<DiagramItem> NestedItems {
			get { return Items; }
		}
		public override void OnApplyTemplate() {
			base.OnApplyTemplate();
			// The template needs a Canvas named ItemsPanel, and a part of another type makes this
			// cast throw. Items get a visual host only once the template is applied.
			Items.SetHost(panel = (Canvas)GetTemplateChild(ItemsPanelName));
		}
		public IEnumerable<IReportExplorerItem> ChildItems {
			get { return items; }
		}
		protected override void InitializeCore() {
			base.InitializeCore();
			Components = XRObjectModelCollection<XRControlDiagramItem>.Create(GetComponentCollection(), Report.Factory);
			Components.CollectionChanged += (s, e) => OnComponentsCollectionChanged(e);
			XRObjectDiagramItem.BindDiagramItems(Components, Items, ReverseItemsOrder, false);
			// A synthetic Reset builds the explorer list from scratch. Until that list exists,
			// incremental events are dropped.
			UpdateReportExplorerItems(new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Reset));
		}
		protected virtual void OnComponentsCollectionChanged(NotifyCollectionChangedEventArgs e) {
			UpdateReportExplorerItems(e);
		}
		public ObservableCollection<XRControlDiagramItem> Components { get; private set; }
		protected virtual IList<XRControl> GetComponentCollection() {
			return ListAdapter<XRControl>.FromObjectList(XRObject.Controls);
		}
		private void UpdateReportExplorerItems(NotifyCollectionChangedEventArgs e) {
			if(e.Action == NotifyCollectionChangedAction.Reset) {
				items = new ObservableCollection<IReportExplorerItem>(Components.OrderBy(x => x.XRObject, new ControlComparer()));
				foreach(var item in Components) {
					// Unsubscribing before subscribing leaves exactly one handler per control when
					// Reset runs more than once.
					item.XRObject.LocationChanged -= OnLocationChanged;
					item.XRObject.LocationChanged += OnLocationChanged;
				}
				return;
			}
			// Changes arriving before the first Reset are ignored. Move, and any action other than
			// Add, Remove, Replace or Reset, throws NotSupportedException.
			if(items == null) return;
			switch(e.Action) {
				case NotifyCollectionChangedAction.Add:
					AddReportExplorerItems(e);
					break;
				case NotifyCollectionChangedAction.Remove:
					RemoveReportExplorerItems(e);
					break;
				case NotifyCollectionChangedAction.Replace:
					// Old items are removed before new ones are inserted, so insert indices are
					// computed against the list without them.
					RemoveReportExplorerItems(e);
					AddReportExplorerItems(e);
					break;
				default:
					throw new NotSupportedException();
			}
		}

		private void AddReportExplorerItems(NotifyCollectionChangedEventArgs e) {
			foreach(XRControlDiagramItem item in e.NewItems) {
				// The index is computed before this item is inserted, and the item then joins
				// location tracking.
				int insertedIndex = ReportExplorerHelper.GetInsertControlIndex(this, item);
				item.XRObject.LocationChanged += OnLocationChanged;
				items.Insert(insertedIndex, item);
			}
		}
		private void RemoveReportExplorerItems(NotifyCollectionChangedEventArgs e) {
			foreach(XRControlDiagramItem item in e.OldItems) {
				item.XRObject.LocationChanged -= OnLocationChanged;
				items.Remove(item);
			}
		}
		private void MoveReportExplorerItem(XRControlDiagramItem controlDiagramItem) {
			int oldIndex = items.IndexOf(controlDiagramItem);
			int newIndex = ReportExplorerHelper.GetInsertControlIndex(this, controlDiagramItem);
			// A repositioned control keeps the same explorer item and only changes its index.
			items.Move(oldIndex, newIndex);
		}
		private void OnLocationChanged(object sender, ChangeEventArgs e) {
			// First throws InvalidOperationException if no component wraps the sender. Removal and
			// replacement unsubscribe first, so removed controls no longer reach this handler.
			MoveReportExplorerItem(Components.First(x => x.XRObject == sender));
		}
	}

	public abstract class XRControlDiagramContainer : XRControlDiagramContainerBase, IDiagramContainer {
		public XRControlDiagramContainer(bool supportInplaceEditing) : base(supportInplaceEditing) { }

		/// <summary>
		/// Bounds always auto-adjust and snapping scope is always off; both setters discard
		/// assigned values.
		/// </summary>
		AdjustBoundaryBehavior IDiagramContainer.AdjustBoundsBehavior {
			get { return AdjustBoundaryBehavior.AutoAdjust; }
			set { }
		}
		bool IDiagramContainer.IsSnapScope {
			get { return false; }
			set { }
		}
		protected override XRDiagramItemControllerBase CreateXRItemController() {
			return new XRControlDiagramContainerController(this);
		}
		protected class XRControlDiagramContainerController : XRControlDiagramContainerControllerBase {
			public XRControlDiagramContainerController(XRControlDiagramContainer item)
				: base(item) { }
			public new XRControlDiagramContainer Item { get { return (XRControlDiagramContainer)base.Item; } }
			internal override DevExpress.Diagram.Core.InteractiveLayout.LayoutTraits GetLayoutTraits() {
				return DevExpress.Diagram.Core.InteractiveLayout.LayoutTraits.Create<IDiagramContainer>(
					Item,
					new DevExpress.Diagram.Core.InteractiveLayout.Native.ContainerLayoutBehavior());
			}
		}
	}
}
