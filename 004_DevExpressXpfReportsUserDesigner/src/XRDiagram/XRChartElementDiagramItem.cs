/*
 * Presents chart elements (axes, a radar diagram, series views) as diagram items nested under a
 * chart's diagram item. By default these items cannot be copied, moved, resized or deleted, and
 * selecting one makes the owning chart update its selection. A container builds a list of child
 * chart elements in InitializeCore, wraps it in a model collection made by the chart's factory,
 * and binds that collection to Items so nested diagram items follow the list. Controllers capture
 * undo state: each clones the element and returns a closure that finds the chart again and
 * rebuilds the item; containers also save and restore the index layout of their children.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using DevExpress.Xpf.Diagram;
using DevExpress.Diagram.Core.Native;
using DevExpress.Diagram.Core;
using DevExpress.XtraCharts;
using DevExpress.Xpf.Reports.UserDesigner.Native;
using DevExpress.Mvvm.UI.Native;
using System.Windows;
using DevExpress.Mvvm.Native;
using DevExpress.Utils;

namespace DevExpress.Xpf.Reports.UserDesigner.XRDiagram {
	public abstract class XRChartElementDiagramItem : XRObjectDiagramItem {
		/// <summary>
		/// Casts ModelOwner directly, so an owner that is not an XRChartDiagramItem throws
		/// InvalidCastException rather than yielding null.
		/// </summary>
		public XRChartDiagramItem Chart { get { return (XRChartDiagramItem)ModelOwner; } }
		protected override void InitializeCore() {
			base.InitializeCore();
			// Selecting an element changes what the chart shows as selected, so every change in
			// IsSelected is forwarded to the owning chart.
			SetOnIsSelectedChangedAction(this, () => Chart.UpdateSelection());
		}
		/// <summary>
		/// Runs once for the type and changes the defaults for every derived element item; a single
		/// instance can still set these properties itself.
		/// </summary>
		static XRChartElementDiagramItem() {
			DependencyPropertyRegistrator<XRChartElementDiagramItem>.New()
				.OverrideMetadata(FrameworkElement.DefaultStyleKeyProperty, null)
				.OverrideMetadata(DiagramItem.CanCopyProperty, false)
				.OverrideMetadata(DiagramItem.CanMoveProperty, false)
				.OverrideMetadata(DiagramItem.CanResizeProperty, false)
				.OverrideMetadata(DiagramItem.CanDeleteProperty, false);
		}
		public new ChartElement XRObject { get { return (ChartElement)base.XRObject; } }
		public XRChartElementDiagramItem() {
			SelectionLayer = new EmptySelectionLayer();
		}
		protected override XRDiagramItem.XRDiagramItemControllerBase CreateXRItemController() {
			return new XRChartElementDiagramItemController(this);
		}
		protected class XRChartElementDiagramItemController : XRDiagramItem.XRDiagramItemControllerBase {
			public XRChartElementDiagramItemController(XRChartElementDiagramItem item) : base(item) {}
			public new XRChartElementDiagramItem Item { get { return (XRChartElementDiagramItem)base.Item; } }
			/// <summary>
			/// The closure keeps a finder, not the chart instance, so it resolves whichever chart
			/// item exists when it runs. The element is cloned now, when the state is stored.
			/// </summary>
			internal override Func<IDiagramItem> StoreAsSerializable() {
				DiagramItemFinder chartFinder = Item.Chart.GetFinder();
				ChartElement storedObject = (ChartElement)Item.XRObject.Clone();
				return () => ((XRChartDiagramItem)chartFinder.FindItem()).Factory.GetModel(storedObject);
			}
		}
	}
	public abstract class XRChartElementDiagramContainer : XRChartElementDiagramItem, IMappedContainer {
		/// <summary>
		/// Created in the constructor because InitializeCore binds Elements to this collection and
		/// needs it to exist already.
		/// </summary>
		readonly DiagramItemCollection items;
		public XRChartElementDiagramContainer() : base() {
			items = CreateDiagramItemCollection();
		}
		public DiagramItemCollection Items { get { return items; } }
		public ObservableCollection<XRChartElementDiagramItem> Elements { get; private set; }
		internal IList<ChartElement> InnerElements { get; private set; }
		protected internal override IList<DiagramItem> NestedItems { get { return items; } }
		ICollectionWithStorage IMappedContainer.Collection { get { return (ICollectionWithStorage)Elements; } }
		IMappedList IMappedContainer.MappedList { get { return InnerElements as IMappedList; } }
		protected override void InitializeCore() {
			base.InitializeCore();
			// Order matters here: the inner list must exist before the model collection wraps it,
			// and that collection must exist before it is bound to Items.
			InnerElements = CreateElements();
			Elements = XRObjectModelCollection<XRChartElementDiagramItem>.Create(InnerElements, Chart.Factory);
			BindDiagramItems(Elements, Items, false, false);
		}
		/// <summary>
		/// The default gives a container with no child elements; derived items override it to
		/// expose their real children.
		/// </summary>
		internal virtual IList<ChartElement> CreateElements() { return Enumerable.Empty<ChartElement>().ToList(); }
		protected override XRDiagramItem.XRDiagramItemControllerBase CreateXRItemController() {
			return new XRChartElementDiagramContainerController(this);
		}
		protected class XRChartElementDiagramContainerController : XRChartElementDiagramItemController {
			public XRChartElementDiagramContainerController(XRChartElementDiagramContainer item) : base(item) {}
			public new XRChartElementDiagramContainer Item { get { return (XRChartElementDiagramContainer)base.Item; } }
			/// <summary>
			/// Runs the base delete preparation first. It then adds a transaction step whose first
			/// delegate stores the children's index map against the item's finder, and whose second
			/// delegate finds the item again, restores that map, and returns the finder.
			/// </summary>
			internal override void BeforeDelete2(ITransaction transaction) {
				BeforeDelete(transaction);
				transaction.Execute(Item.GetFinder(), x => {
					var map = DiagramItemIndicesHelper.Store(x.FindItem());
					return new { ItemFinder = x, Map = map };
				}, x => {
					DiagramItemIndicesHelper.Restore(x.ItemFinder.FindItem(), x.Map);
					return x.ItemFinder;
				});
			}
			internal override Func<IDiagramItem> StoreAsSerializable() {
				DiagramItemFinder chartFinder = Item.Chart.GetFinder();
				ChartElement storedObject = (ChartElement)Item.XRObject.Clone();
				// The index map is taken at store time. Restoring it after ItemFactory rebuilds
				// the item puts the children back in their stored positions.
				IDictionary<DiagramItemFinderPath, IList<int>> indexMap = DiagramItemIndicesHelper.Store(Item);
				return () => {
					DiagramItem item = ((XRChartDiagramItem)chartFinder.FindItem()).ItemFactory(storedObject);
					DiagramItemIndicesHelper.Restore(item, indexMap);
					return item;
				};
			}
		}
	}
	public class ChartAxisXDiagramItem : XRChartElementDiagramContainer {
		internal override IList<ChartElement> CreateElements() {
			// For both primary axes and secondary axes, the children are the axis's constant
			// lines.
			return ListAdapter<ChartElement>.FromObjectList(((Axis2D)XRObject).ConstantLines);
		}
		public new AxisX XRObject { get { return (AxisX)base.XRObject; } }
	}
	public class ChartAxisYDiagramItem : XRChartElementDiagramContainer {
		internal override IList<ChartElement> CreateElements() {
			return ListAdapter<ChartElement>.FromObjectList(((Axis2D)XRObject).ConstantLines);
		}
		public new AxisY XRObject { get { return (AxisY)base.XRObject; } }
	}
	public class ChartSecondaryAxisXDiagramItem : XRChartElementDiagramContainer {
		internal override IList<ChartElement> CreateElements() {
			return ListAdapter<ChartElement>.FromObjectList(((Axis2D)XRObject).ConstantLines);
		}
		public new SecondaryAxisX XRObject { get { return (SecondaryAxisX)base.XRObject; } }
	}
	public class ChartSecondaryAxisYDiagramItem : XRChartElementDiagramContainer {
		internal override IList<ChartElement> CreateElements() {
			return ListAdapter<ChartElement>.FromObjectList(((Axis2D)XRObject).ConstantLines);
		}
		public new SecondaryAxisY XRObject { get { return (SecondaryAxisY)base.XRObject; } }
	}
	public class RadarDiagramDiagramItem : XRChartElementDiagramContainer {
		internal override IList<ChartElement> CreateElements() {
			// Joins two single-item lists, axis X followed by axis Y. Their setters throw
			// NotSupportedException, so the radar axes cannot be replaced through this list.
			return ListAdapter<ChartElement>.FromTwoLists(
				ListAdapter<RadarAxisX>.FromObject(() => XRObject.AxisX, _ => { throw new NotSupportedException(); }),
				ListAdapter<RadarAxisY>.FromObject(() => XRObject.AxisY, _ => { throw new NotSupportedException(); })
				);
		}
		public new RadarDiagram XRObject { get { return (RadarDiagram)base.XRObject; } }
	}
	public class XYDiagram2DSeriesViewBaseDiagramItem : XRChartElementDiagramContainer {
		public new XYDiagram2DSeriesViewBase XRObject { get { return (XYDiagram2DSeriesViewBase)base.XRObject; } }
		internal override IList<ChartElement> CreateElements() {
			// For a series view, the child elements are its indicators.
			return ListAdapter<ChartElement>.FromObjectList(XRObject.Indicators);
		}
	}
}
