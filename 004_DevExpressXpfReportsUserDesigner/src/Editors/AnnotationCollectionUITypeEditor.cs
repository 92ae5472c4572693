/*
 * Edits a chart's annotation collection in the report designer. Adding opens a dialog where the
 * user picks a text or image annotation, which is named against the owning chart and wrapped in a
 * diagram item. Moving swaps an item with its neighbour by removing both and inserting clones.
 * Removal and insertion run through AddRemoveAnnotationActions as paired do and undo steps of a
 * transaction.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Windows;
using DevExpress.Diagram.Core;
using DevExpress.Diagram.Core.Native;
using DevExpress.Mvvm;
using DevExpress.Mvvm.UI.Native;
using DevExpress.Utils;
using DevExpress.Xpf.Diagram;
using DevExpress.Xpf.Reports.UserDesigner.Editors.Native;
using DevExpress.Xpf.Reports.UserDesigner.XRDiagram;
using DevExpress.XtraCharts;
using IDiagramItem = DevExpress.Diagram.Core.IDiagramItem;

namespace DevExpress.Xpf.Reports.UserDesigner.Editors {

	public class AnnotationCollectionUITypeEditor : DiagramItemCollectionUITypeEditor<AnnotationDiagramItem> {
		/// <summary>
		/// Registration yields the delegate stored in chooseAnnotationTypeDialogService, which runs
		/// an action against the dialog service built from
		/// ChooseAnnotationTypeDialogServiceTemplate.
		/// </summary>
		static AnnotationCollectionUITypeEditor() {
			DependencyPropertyRegistrator<AnnotationCollectionUITypeEditor>.New()
				.RegisterServiceTemplateProperty(d => d.ChooseAnnotationTypeDialogServiceTemplate, out ChooseAnnotationTypeDialogServiceTemplateProperty, out chooseAnnotationTypeDialogService)
				.OverrideDefaultStyleKey();
		}
		static readonly Action<AnnotationCollectionUITypeEditor, Action<IDialogService>> chooseAnnotationTypeDialogService;
		public static readonly DependencyProperty ChooseAnnotationTypeDialogServiceTemplateProperty;


		/// <summary>
		/// One shared instance is enough because AddRemoveAnnotationActions holds no fields.
		/// </summary>
		static readonly IAddRemoveActions addRemoveActions = new AddRemoveAnnotationActions();
		public override IAddRemoveActions AddRemoveActions { get { return addRemoveActions; } }
		protected void DoWithChooseAnnotationTypeDialogService(Action<IDialogService> action) {
			chooseAnnotationTypeDialogService(this, action);
		}
		public DataTemplate ChooseAnnotationTypeDialogServiceTemplate {
			get { return (DataTemplate)GetValue(ChooseAnnotationTypeDialogServiceTemplateProperty); }
			set { SetValue(ChooseAnnotationTypeDialogServiceTemplateProperty, value); }
		}
		/// <summary>
		/// The incoming item is ignored, and nothing is added on Cancel or when no kind was
		/// selected.
		/// </summary>
		protected override void AddItem(object item) {
			DoWithChooseAnnotationTypeDialogService(dialog => {
				var vm = ChooseAnnotationKindViewModel.Create(GetAnnotationKinds());
				if(dialog.ShowDialog(MessageButton.OKCancel, "Choose Annotation Type", vm) == MessageResult.OK) {
					var kind = vm.CurrentKind;
					if(kind != null)
						base.AddItem(CreateAnnotationDiagramItem(kind));
				}
			});
		}
		/// <summary>
		/// Swaps the selected item with the neighbour returned by GeNextEditorItemIndex. The
		/// destination index is kept before the optional swap so that selection follows the moved
		/// item. When moving down, the indices are swapped so that firstIndex is always the larger
		/// one. For example, moving up from 3 with neighbour 2 removes 3, removes 2, inserts the
		/// old item 3 at 2 and the old item 2 at 3, then selects index 2.
		/// </summary>
		protected override void MoveItems(bool moveDown) {
			controller.DoWithEditorItems(firstIndex => {
				EditCollectionHelper.StandaloneCollectionModel<DevExpress.Diagram.Core.IDiagramItem, IList<DiagramItem>, DiagramItem> editableCollectionModel = (EditCollectionHelper.StandaloneCollectionModel<DevExpress.Diagram.Core.IDiagramItem, IList<DiagramItem>, DiagramItem>)(object)EditableCollectionModel;
				int secondIndex = controller.GeNextEditorItemIndex(firstIndex, moveDown);
				var firstSelectedModelIndex = secondIndex;
				if(moveDown)
					Swap(ref firstIndex, ref secondIndex);
				AnnotationDiagramItem firstItem = GetCloneEditorItem(editableCollectionModel.ElementAt(firstIndex));
				AnnotationDiagramItem secondItem = GetCloneEditorItem(editableCollectionModel.ElementAt(secondIndex));
				// Removing the higher index first keeps the lower index pointing at the same
				// element.
				editableCollectionModel.RemoveAt(firstIndex);
				editableCollectionModel.RemoveAt(secondIndex);
				editableCollectionModel.Insert(secondIndex, firstItem);
				editableCollectionModel.Insert(firstIndex, secondItem);
				SetSelected(editableCollectionModel.ElementAt(firstSelectedModelIndex));
			}, x => ItemIsSelected(x), moveDown, false);
		}
		/// <summary>
		/// A cast throws if the underlying object is not ICloneable or if its clone is not an
		/// AnnotationDiagramItem.
		/// </summary>
		AnnotationDiagramItem GetCloneEditorItem(IMultiModel multiModel) {
			Guard.ArgumentNotNull(multiModel, "multiModel");
			var underlyingItem = multiModel.GetUnderlyingItem();
			ICloneable clone = (ICloneable)underlyingItem;
			return (AnnotationDiagramItem)clone.Clone();
		}
		/// <summary>
		/// The name comes from the owning chart's annotation collection, using the new annotation's
		/// name prefix.
		/// </summary>
		DiagramItem CreateAnnotationDiagramItem(AnnotationKind kind) {
			var chart = GetOwner(DiagramItemPropertiesProviderHelper<DiagramItem>.GetMainComponent(EditValue));
			var annotation = kind.CreateAnnotation();
			annotation.Name = ((DevExpress.XtraCharts.Native.IAnnotationCollection)chart.XRObject.Annotations).GenerateName(((DevExpress.XtraCharts.Native.INamedElement)annotation).NamePrefix);
			return chart.ItemFactory(annotation);
		}
		/// <summary>
		/// Recurses up the Owner chain until an XRChartDiagramItem is reached.
		/// </summary>
		XRChartDiagramItem GetOwner(DiagramItem item) {
			if(!(item is XRChartDiagramItem))
				return GetOwner((DevExpress.Xpf.Diagram.DiagramItem)item.Owner());
			return (XRChartDiagramItem)item;
		}
		/// <summary>
		/// Annotations are created only in AddItem, which needs a kind chosen by the user.
		/// </summary>
		public override object CreateItem() {
			throw new NotSupportedException();
		}
		AnnotationKind[] GetAnnotationKinds() {
			return new AnnotationKind[] { 
				new TextAnnotationKind(),
				new ImageAnnotationKind()
			};
		}
		static void Swap<T>(ref T item1, ref T item2) {
			var temp = item1;
			item1 = item2;
			item2 = temp;
		}
		/// <summary>
		/// Each transaction step returns the state its inverse needs: removal returns an
		/// AddItemState that reinserts the item, and insertion returns a RemoveItemState that
		/// removes it. The collection is looked up through the owner finder each time a step runs
		/// and is not held.
		/// </summary>
		sealed class AddRemoveAnnotationActions : IAddRemoveActions {
			class AddItemState<T> {
				public AddItemState(Func<T> item, IItemFinder<IList<T>> owner, int index) {
					Item = item;
					Owner = owner;
					Index = index;
				}
				internal readonly Func<T> Item;
				internal readonly IItemFinder<IList<T>> Owner;
				internal readonly int Index;
			}
			class RemoveItemState<T> {
				public RemoveItemState(IItemFinder<IList<T>> owner, int index) {
					Owner = owner;
					Index = index;
				}
				internal readonly IItemFinder<IList<T>> Owner;
				internal readonly int Index;
			}
			void IAddRemoveActions.RemoveItem<T>(ITransaction transaction, IItemFinder<IList<T>> owner, int index) {
				transaction.Execute(
					new RemoveItemState<T>(owner, index),
					RemoveItem<T>,
					AddItem<T>,
					null
				);
			}
			void IAddRemoveActions.InsertItem<T>(ITransaction transaction, IItemFinder<IList<T>> owner, T item, int index) {
				transaction.Execute(
					new AddItemState<T>(() => item, owner, index),
					AddItem<T>,
					RemoveItem<T>,
					null
				);
			}
			/// <summary>
			/// The replacement item is built from a clone of the element before removal, so undo
			/// reinserts an equivalent item at the same index. A negative index throws before
			/// anything is removed.
			/// </summary>
			static AddItemState<T> RemoveItem<T>(RemoveItemState<T> x) {
				var editableCollection = x.Owner.FindItem();
				var oldItem = (AnnotationDiagramItem)(object)editableCollection[x.Index];
				var chart = oldItem.Chart;
				var clonedItem = (T)(object)chart.ItemFactory((ChartElement)oldItem.XRObject.Clone());
				var result = new AddItemState<T>(() => clonedItem, x.Owner, x.Index);
				if(result.Index < 0)
					throw new InvalidOperationException();
				editableCollection.RemoveAt(x.Index);
				return result;
			}
			static RemoveItemState<T> AddItem<T>(AddItemState<T> x) {
				// The item is produced only now, when the step runs.
				T item = x.Item();
				IList<T> editableCollection = x.Owner.FindItem();
				editableCollection.Insert(x.Index, item);
				return new RemoveItemState<T>(x.Owner, x.Index);
			}
		}
	}
}
