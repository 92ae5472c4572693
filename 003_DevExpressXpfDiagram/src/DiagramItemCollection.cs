/*
 * Holds the child DiagramItems of one owner item and sends every change through an
 * ItemCollectionController. Each insert, move, set, remove and clear override gives the controller
 * the matching base operation as a callback, so the controller decides when that base change runs
 * relative to its own bookkeeping. SetHost connects a Canvas so the controller can copy those
 * changes into the Canvas's visual children.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using DevExpress.Diagram.Core;
using DevExpress.Diagram.Core.Native;
using DevExpress.Mvvm.Native;
using System.Windows.Controls;

namespace DevExpress.Xpf.Diagram {
    public sealed class DiagramItemCollection : ObservableCollection<DiagramItem> {
        /// <summary>
        /// The controller is created once, with the owner item and this collection, and is shared
        /// by all mutation overrides and SetHost.
        /// </summary>
        readonly ItemCollectionController<DiagramItem> controller;
        internal DiagramItemCollection(DiagramItem ownerItem) {
            controller = new ItemCollectionController<DiagramItem>(ownerItem, this);
        }
        protected override void InsertItem(int index, DiagramItem item) {
            // The base call is passed as a lambda and not run here; without it the underlying list
            // would not change.
            controller.InsertItem(index, item, () => base.InsertItem(index, item));
        }
        protected override void MoveItem(int oldIndex, int newIndex) {
            controller.MoveItem(oldIndex, newIndex, () => base.MoveItem(oldIndex, newIndex));
        }
        protected override void SetItem(int index, DiagramItem item) {
            controller.SetItem(index, item, () => base.SetItem(index, item));
        }
        protected override void RemoveItem(int index) {
            controller.RemoveItem(index, () => base.RemoveItem(index));
        }
        protected override void ClearItems() {
            controller.ClearItems(() => base.ClearItems());
        }
        [EditorBrowsable(EditorBrowsableState.Never), Browsable(false)]
        public void SetHost(Canvas panel) {
            // A null panel gives a null host through With; otherwise the Canvas is wrapped so the
            // controller can see it only through IItemsHost.
            controller.SetHost(panel.With(x => new PanelItemsHost(x)));
        }
        /// <summary>
        /// Forwards host operations to Canvas.Children; each item is cast to DiagramItem, so a core
        /// item of another type throws InvalidCastException.
        /// </summary>
        class PanelItemsHost : IItemsHost {
            internal readonly Canvas Panel;
            public PanelItemsHost(Canvas panel) {
                this.Panel = panel;
            }
            void IItemsHost.Add(IDiagramItem item) {
                Panel.Children.Add((DiagramItem)item);
            }
            void IItemsHost.Insert(int index, IDiagramItem item) {
                Panel.Children.Insert(index, (DiagramItem)item);
            }
            void IItemsHost.Remove(IDiagramItem item) {
                Panel.Children.Remove((DiagramItem)item);
            }
        }
    }
}
