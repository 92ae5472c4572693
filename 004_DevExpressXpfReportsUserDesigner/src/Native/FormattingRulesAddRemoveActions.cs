/*
 * Undoable insertion and removal of items in a diagram-owned list, where removing a formatting
 * rule also records which report controls listed it so that undo can attach it again. Each entry
 * point gives the transaction a state, a forward function and its inverse. AddItem returns the
 * RemoveItemState that reverses it, and RemoveItem returns the AddItemState that reverses it, so
 * the two pass states back and forth across undo and redo. Lists and controls are held as finders
 * and looked up again each time a step runs.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DevExpress.Diagram.Core.Native;
using DevExpress.Utils;
using DevExpress.Xpf.Reports.UserDesigner.XRDiagram;
namespace DevExpress.Xpf.Reports.UserDesigner.Native {
    public class FormattingRulesAddRemoveActions : IAddRemoveActions {
        #region Custom States
        /// <summary>
        /// Holds what is needed to put an item back: the item, how to find its list, its position,
        /// and finders for the controls that should get the rule again.
        /// </summary>
        private class AddItemState<T> {
           internal readonly T Item;
            internal readonly IItemFinder<IList<T>> Owner;
            internal readonly int Index;
            /// <summary>
            /// Null on a first insertion; after a removal it holds the controls found to list the
            /// rule, which may be none.
            /// </summary>
            internal IList<DiagramItemFinder> DiagramItemFinders;
            public AddItemState(T item, IItemFinder<IList<T>> owner, int index, IList<DiagramItemFinder> diagramItemFinders) {
                this.Item = item;
                this.Owner = owner;
                this.Index = index;
                this.DiagramItemFinders = diagramItemFinders;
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
        #endregion(Custom States)

        void IAddRemoveActions.RemoveItem<T>(ITransaction transaction, IItemFinder<IList<T>> owner, int index) {
            transaction.Execute(new RemoveItemState<T>(owner, index), x => RemoveItem(x), x => AddItem(x), null);
        }
        void IAddRemoveActions.InsertItem<T>(ITransaction transaction, IItemFinder<IList<T>> owner, T item, int index) {
            transaction.Execute(new AddItemState<T>(item, owner, index, null), x => AddItem(x), x => RemoveItem(x), null);
        }
        /// <summary>
        /// The rule is added back to each recorded control before the item returns to the list;
        /// with null or empty finders only the list insertion happens.
        /// </summary>
        private RemoveItemState<T> AddItem<T>(AddItemState<T> x) {
            var existingItem = x.Item as Xpf.Diagram.DiagramItem;
            if(existingItem != null && x.DiagramItemFinders != null && x.DiagramItemFinders.Any()) {
                foreach(var finder in x.DiagramItemFinders) {
                    var controlModel = finder.FindItem();
                    var xrControl = (DevExpress.XtraReports.UI.XRControl)XRDiagram.XRModelBase.GetXRModel((Xpf.Diagram.DiagramItem)(object)controlModel).XRObject;
                    var formattingRule = (DevExpress.XtraReports.UI.FormattingRule)XRDiagram.XRModelBase.GetXRModel(existingItem).XRObject;
                    xrControl.FormattingRules.Add(formattingRule);
                }
            }
            var items = x.Owner.FindItem();
            items.Insert(x.Index, x.Item);
            // Same owner and index, so undoing removes exactly the slot just filled.
            return new RemoveItemState<T>(x.Owner, x.Index);
        }
        /// <summary>
        /// Reads the item before deleting it so the undo state can carry the item and, for an
        /// attached formatting rule, the controls that listed it.
        /// </summary>
        private AddItemState<T> RemoveItem<T>(RemoveItemState<T> x) {
            var items = x.Owner.FindItem();
            var item = items[x.Index];
            var restoreInfos = new List<DiagramItemFinder>();
            var formattingRuleDiagramItem = item as FormattingRuleDiagramItem;
            if(formattingRuleDiagramItem != null) {
                var xrModel = (Xpf.Reports.UserDesigner.XRDiagram.XtraReportDiagramItem)XRModelBase.GetXRModel((XRDiagramRoot)formattingRuleDiagramItem.Owner());
                var formattingRule = (DevExpress.XtraReports.UI.FormattingRule)XRModelBase.GetXRModel(item as Diagram.DiagramItem).XRObject;
                // Only rules the report calls attached are scanned: the report control is recorded
                // when its own list contains the rule, then each control from AllControls is
                // checked.
                if(((DevExpress.XtraReports.UI.XRControl)xrModel.XRObject).IsAttachedRule(formattingRule)) {
                    if(((DevExpress.XtraReports.UI.XRControl)xrModel.XRObject).FormattingRules.Contains(formattingRule)) {
                        restoreInfos.Add(new DiagramItemFinder(xrModel));
                    }
                    var controls = ((DevExpress.XtraReports.UI.XRControl)xrModel.XRObject).AllControls<DevExpress.XtraReports.UI.XRControl>();
                    foreach(var control in controls) {
                        if(control.FormattingRules.Contains(formattingRule)) {
                            restoreInfos.Add(new DiagramItemFinder(xrModel.Factory.GetModel(control)));
                        }
                    }      
                }
            }
            var inverseOperation = new AddItemState<T>(item, x.Owner, x.Index, restoreInfos);
            // A negative index throws here, before RemoveAt, so the list is not changed.
            if(inverseOperation.Index < 0)
                throw new InvalidOperationException();
            items.RemoveAt(x.Index);
            return inverseOperation;
        }
    }
}
