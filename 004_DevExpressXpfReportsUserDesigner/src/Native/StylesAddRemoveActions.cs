/*
 * Undoable insertion and removal of items in a diagram-owned list, where removing a control style
 * also records every control slot that referenced it so that undo can assign it again. The
 * transaction gets a state, a forward function and its inverse, and AddItem and RemoveItem each
 * return the state the other needs. Style references are kept as pairs of a control finder and the
 * slot, Style, EvenStyle or OddStyle, that held the style.
 */
using System;
using System.Collections.Generic;
using DevExpress.Diagram.Core.Native;
using System.Linq;
using XRControlStyle = DevExpress.XtraReports.UI.XRControlStyle;
using DevExpress.Utils;
using DevExpress.Xpf.Reports.UserDesigner.XRDiagram;
namespace DevExpress.Xpf.Reports.UserDesigner.Native {
    public class StylesAddRemoveActions : IAddRemoveActions {
        #region Custom States
        /// <summary>
        /// Names the three properties of a control's Styles that RemoveItem checks and AddItem
        /// restores.
        /// </summary>
        private enum StyleType : byte {
            Style,
            EvenStyle,
            OddStyle
        }
        /// <summary>
        /// One reassignment for undo: the control, found again through its finder, and which of its
        /// three style slots held the removed style.
        /// </summary>
        class RestoreStylesInfo {
            readonly DiagramItemFinder diagramItemFinder;
            readonly StyleType styleType;
            public DiagramItemFinder DiagramItemFinder { get { return diagramItemFinder; } }
            public StyleType StyleType { get { return styleType; } }
            public RestoreStylesInfo(DiagramItemFinder diagramItemFinder, StyleType styleType) {
                this.diagramItemFinder = diagramItemFinder;
                this.styleType = styleType;
            }
        }
        private class AddItemState<T> {
            internal readonly T Item;
            internal readonly IItemFinder<IList<T>> Owner;
            internal readonly int Index;
            /// <summary>
            /// Null on a fresh insertion, so no slot is touched; after a removal it holds one entry
            /// per matching slot, possibly none.
            /// </summary>
            internal IList<RestoreStylesInfo> RestoreStylesInfos;
            public AddItemState(T item, IItemFinder<IList<T>> owner, int index, IList<RestoreStylesInfo> restoreStylesInfos) {
                this.Item = item;
                this.Owner = owner;
                this.Index = index;
                this.RestoreStylesInfos = restoreStylesInfos;
            }
        }
        class RemoveItemState<T> {
            internal readonly IItemFinder<IList<T>> Owner;
            internal readonly int Index;
            public RemoveItemState(IItemFinder<IList<T>> owner, int index) {
                this.Owner = owner;
                this.Index = index;
            }
        }
        #endregion
        void IAddRemoveActions.RemoveItem<T>(ITransaction transaction, IItemFinder<IList<T>> owner, int index) {
            transaction.Execute(new RemoveItemState<T>(owner, index), x => RemoveItem(x), x => AddItem(x), null);
        }
        void IAddRemoveActions.InsertItem<T>(ITransaction transaction, IItemFinder<IList<T>> owner, T item, int index) {
            transaction.Execute(new AddItemState<T>(item, owner, index, null), x => AddItem(x), x => RemoveItem(x), null);
        }
        /// <summary>
        /// The item goes back into the list before any slot is reassigned, and the style object is
        /// read from the item's model at that moment rather than stored in the state.
        /// </summary>
        private RemoveItemState<T> AddItem<T>(AddItemState<T> x) {
            var items = x.Owner.FindItem();
            items.Insert(x.Index, x.Item);
            var existingDiagramItem = x.Item as Xpf.Diagram.DiagramItem;
            if(existingDiagramItem != null && x.RestoreStylesInfos != null) {
                foreach(var restoreStyle in x.RestoreStylesInfos) {
                    var controlModel = restoreStyle.DiagramItemFinder.FindItem();
                    var xrControl = (DevExpress.XtraReports.UI.XRControl)XRDiagram.XRModelBase.GetXRModel((Xpf.Diagram.DiagramItem)(object)controlModel).XRObject;
                    var style = (XRControlStyle)XRDiagram.XRModelBase.GetXRModel(existingDiagramItem).XRObject;
                    // Each entry sets exactly one slot, so a control that used the style in two
                    // slots has two entries and gets both back.
                    if(restoreStyle.StyleType == StyleType.Style) {
                       xrControl.Styles.Style = style;
                    }
                    else if(restoreStyle.StyleType == StyleType.EvenStyle) {
                        xrControl.Styles.EvenStyle = style;
                    }
                    else if(restoreStyle.StyleType == StyleType.OddStyle) {
                        xrControl.Styles.OddStyle = style;
                    }
                }
              }
            return new RemoveItemState<T>(x.Owner, x.Index);
        }
        /// <summary>
        /// Reads the item before deleting it so the undo state can hold the item and every slot
        /// that pointed to it.
        /// </summary>
        private AddItemState<T> RemoveItem<T>(RemoveItemState<T> x) {
            var items = x.Owner.FindItem();
            var item = items[x.Index];
            var restoreInfos = new List<RestoreStylesInfo>();
            var xrControlStyle = item as XRControlStyleDiagramItem;
            if(xrControlStyle != null) {
                var xrModel = (XRDiagram.XtraReportDiagramItem)XRModelBase.GetXRModel((XRDiagramRoot)xrControlStyle.Owner()); 
                var style = (XRControlStyle)XRModelBase.GetXRModel(item as Diagram.DiagramItem).XRObject;
                // Only styles the report calls attached are scanned, across every control from
                // AllControls.
                if(((DevExpress.XtraReports.UI.XRControl)xrModel.XRObject).IsAttachedStyle(style)) {
                    var controls = ((DevExpress.XtraReports.UI.XRControl)xrModel.XRObject).AllControls<DevExpress.XtraReports.UI.XRControl>();
                    foreach(var control in controls) {
                        // Casting both sides to object makes this a reference comparison, so only
                        // this style instance matches. The three checks are independent: a control
                        // with Style and OddStyle both set to it yields two entries.
                        if((object)control.Styles.Style == (object)style) {
                            restoreInfos.Add(CreateRestoreStyleInfo(xrModel, control, StyleType.Style));
                        }
                        if((object)control.Styles.EvenStyle == (object)style) {
                            restoreInfos.Add(CreateRestoreStyleInfo(xrModel, control, StyleType.EvenStyle));
                        }
                        if((object)control.Styles.OddStyle == (object)style) {
                            restoreInfos.Add(CreateRestoreStyleInfo(xrModel, control, StyleType.OddStyle));
                        }
                    }
                }
            }
            var inverseOperation = new AddItemState<T>(item, x.Owner, x.Index, restoreInfos);
            // A negative index throws before RemoveAt, leaving the list as it was.
            if(inverseOperation.Index < 0) 
                throw new InvalidOperationException();
            items.RemoveAt(x.Index);
            return inverseOperation;
        }
        /// <summary>
        /// Turns a control into a finder by asking the report's model factory for its diagram
        /// model, then pairs that finder with the slot.
        /// </summary>
        private RestoreStylesInfo CreateRestoreStyleInfo(XRDiagram.XtraReportDiagramItem reportModel, DevExpress.XtraReports.UI.XRControl xrControl, StyleType styleType) {
            var diagramItemFinder = new DiagramItemFinder(reportModel.Factory.GetModel(xrControl));
            return new RestoreStylesInfo(diagramItemFinder, styleType);
        }
    }
}
