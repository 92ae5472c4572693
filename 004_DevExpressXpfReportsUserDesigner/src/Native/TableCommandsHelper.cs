/*
 * Performs the designer's table editing commands: inserting and deleting cells, rows and columns.
 * Each command resolves a selected cell or row diagram item to the underlying report table
 * objects. It then applies the change as diagram actions inside a single transaction. Existing
 * diagram items are looked up through the report's Factory, and new ones are built through the
 * diagram's ItemFactory. Row commands change the table's height by the affected row's height and
 * column commands change its width, so the size property is set in the same transaction as the
 * structural change.
 */
namespace DevExpress.Xpf.Reports.UserDesigner.Native {
    using DevExpress.Diagram.Core;
    using DevExpress.Diagram.Core.Native;
    using DevExpress.Mvvm.Native;
    using DevExpress.Utils;
    using DevExpress.XtraReports.Native;
    using DevExpress.XtraReports.UI;
    using DevExpress.Xpf.Diagram;
    using DevExpress.Xpf.Reports.UserDesigner.XRDiagram;
    using System;
    using System.Drawing;
    using System.Linq;
    using XtraReports;

    /// <summary>
    /// Holds the report diagram item whose Factory and Diagram every command uses.
    /// </summary>
    public class TableCommandsHelper {
        readonly XtraReportDiagramItem report;

        public TableCommandsHelper(XtraReportDiagramItem report) {
            this.report = report;
        }

        public void InsertTableCell(XRComponentDiagramItemBase primarySelection) {
            // The selection may be a cell or a whole row; for a row its first cell is the one that
            // gets split.
            var baseCell = GetBaseCell(primarySelection);
            var rowDiagramItem = (XRTableRowDiagramItem)report.Factory.GetModel(baseCell.Row);
            var newCell = new XRTableCell();
            report.Diagram.UndoManager.Execute(transaction => {
                // The halving is done on the base cell directly; its old weight is put back before
                // the SetItemProperty call below records the new weight, so the change can be undone.
                AdjustCellsWeight(baseCell, newCell, false, true);
                // Inserting at the base cell's current index puts the new cell just before it in
                // the row.
                AddRemoveActions.AddItem(transaction, report.Diagram.ItemFactory(newCell), rowDiagramItem, baseCell.Index);
                var baseCellDiagramItem = (XRTableCellDiagramItem)report.Factory.GetModel(baseCell);
                // Example: a base cell of weight 1 is halved to 0.5 and the new cell gets 0.5;
                // this line puts 1 back so the property action below records the change from 1 to
                // 0.5.
                baseCell.Weight = newCell.Weight * 2d;
                DiagramPropertyActions.SetItemProperty(transaction, baseCellDiagramItem, newCell.Weight, XRDiagramItemProperties.WeightProperty);
            }, true);
        }
        public void InsertTableRow(XRComponentDiagramItemBase primarySelection, RowInsertPosition insertPosition) {
            var secondarySelection = GetBaseRow(primarySelection);
            var table = secondarySelection.Table;
            var tableDiagramItem = (XRTableDiagramItem)report.Factory.GetModel(table);
            // The new row is created by the table and filled with copies of the selected row's
            // cells, so it has the same cells.
            var secondarySelectionClone = table.CreateRow();

            var cells = secondarySelection.CloneCells();
            secondarySelectionClone.SetCellRange(cells);
            var newRowDiagramItem = report.Diagram.ItemFactory(secondarySelectionClone);
            // Copying the weight keeps the new row's relative height equal to the row it was
            // cloned from.
            newRowDiagramItem.Weight = secondarySelection.Weight;
            var index = table.Rows.IndexOf(secondarySelection);
            var origSize = tableDiagramItem.XRObject.SizeF;
            report.Diagram.UndoManager.Execute(transaction => {
                // The table grows by the cloned row's height, e.g. a 100-high table with a 20-high
                // row becomes 120; the row then goes in at the row's index for Above or at index +
                // 1 otherwise.
                DiagramPropertyActions.SetItemProperty(transaction, tableDiagramItem, new SizeF(origSize.Width, origSize.Height + secondarySelection.SizeF.Height), XRDiagramItemProperties.ControlSizeFProperty);
                AddRemoveActions.AddItem(transaction, newRowDiagramItem, tableDiagramItem, insertPosition == RowInsertPosition.Above ? index : index + 1);
            }, true);
        }
        public void DeleteTableRow(XRComponentDiagramItemBase primarySelection) {
            var rowDiagramItem = (XRTableRowDiagramItem)report.Factory.GetModel(GetBaseRow(primarySelection));
            var tableDiagramItem = (XRTableDiagramItem)report.Factory.GetModel(TableHelper.GetTable(primarySelection.XRObject));
            report.Diagram.UndoManager.Execute(transaction => {
                // Removing the only row removes the whole table, and the table size is not touched
                // in that case.
                if(tableDiagramItem.Items.Count == 1)
                    AddRemoveActions.RemoveItem(transaction, tableDiagramItem);
                else {
                    // Size and row height are read before the removal so the table shrinks by
                    // exactly the removed row's height.
                    var origSize = tableDiagramItem.XRObject.SizeF;
                    var rowHeight = rowDiagramItem.XRObject.HeightF;
                    AddRemoveActions.RemoveItem(transaction, rowDiagramItem);
                    DiagramPropertyActions.SetItemProperty(transaction, tableDiagramItem, new SizeF(origSize.Width, origSize.Height - rowHeight), XRDiagramItemProperties.ControlSizeFProperty);
                }
            }, true);
        }
        public void InsertTableColumn(XRComponentDiagramItemBase primarySelection, CellInsertPosition position) {
            var baseCell = GetBaseCell(primarySelection);
            var baseCellDiagramItem = (XRTableCellDiagramItem)report.Factory.GetModel(baseCell);
            var tableDiagramItem = (XRTableDiagramItem)report.Factory.GetModel(baseCell.Row.Table);
            var origSize = tableDiagramItem.XRObject.SizeF;
            // The width is captured before the transaction; the table widens by this amount once
            // the new cells are added.
            var baseCellWidth = baseCell.SizeF.Width;
            report.Diagram.UndoManager.Execute(transaction => {
                // Each aligned cell gets a new cell in its own row with the base cell's weight,
                // inserted at its index for Left or right after it otherwise.
                var cells = tableDiagramItem.XRObject.GetAlignedCells(baseCell, position);
                foreach(var cell in cells) {
                    var rowDiagramItem = (XRTableRowDiagramItem)report.Factory.GetModel(cell.Row);
                    var cellDiagramItem = report.Diagram.ItemFactory(cell.Row.CreateCell());
                    cellDiagramItem.Weight = baseCellDiagramItem.Weight;
                    AddRemoveActions.AddItem(transaction, cellDiagramItem, rowDiagramItem, position == CellInsertPosition.Left ? cell.Index : cell.Index + 1);
                }
                DiagramPropertyActions.SetItemProperty(transaction, tableDiagramItem, new SizeF(origSize.Width + baseCellWidth, origSize.Height), XRDiagramItemProperties.ControlSizeFProperty);
            }, true);
        }
        public void DeleteTableColumn(XRComponentDiagramItemBase primarySelection) {
            var baseCell = GetBaseCell(primarySelection);
            var tableDiagramItem = (XRTableDiagramItem)report.Factory.GetModel(baseCell.Row.Table);

            // The aligned cells are gathered before the transaction, while every row still holds
            // them.
            var cells = tableDiagramItem.XRObject.GetAlignedCells(baseCell, CellInsertPosition.Left);

            var tableOriginalSize = tableDiagramItem.XRObject.SizeF;
            // The table shrinks by the narrowest removed cell, starting from the base cell's
            // width: widths 40, 30 and 35 shrink it by 30.
            var lowestWidth = baseCell.SizeF.Width;
            report.Diagram.ExecuteWithSelectionRestore(transaction => {
                foreach(var cell in cells) {
                    var cellDiagramItem = (XRTableCellDiagramItem)report.Factory.GetModel(cell);
                    var rowDiagramItem = (XRTableRowDiagramItem)report.Factory.GetModel(cell.Row);

                    // A cell that is the last in its row takes the row with it; if the table has
                    // one item, the whole table is removed and the return skips the final resize.
                    if(rowDiagramItem.Items.Count == 1) {
                        if(tableDiagramItem.Items.Count == 1) {
                            AddRemoveActions.RemoveItem(transaction, tableDiagramItem);
                            return;
                        } else {
                            AddRemoveActions.RemoveItem(transaction, rowDiagramItem);
                        }
                    } else {
                        AddRemoveActions.RemoveItem(transaction, cellDiagramItem);
                    }
                    if(cell.WidthF < lowestWidth)
                        lowestWidth = cell.WidthF;
                }
                DiagramPropertyActions.SetItemProperty(transaction, tableDiagramItem, new SizeF(tableOriginalSize.Width - lowestWidth, tableOriginalSize.Height), XRDiagramItemProperties.ControlSizeFProperty);
            });
        }
        /// <summary>
        /// With autoExpandTable false the base weight is halved and shared, e.g. 2 becomes 1 for
        /// both cells; with true both keep 2. The style is copied only when
        /// inheritBaseCellAppearance is set.
        /// </summary>
        static void AdjustCellsWeight(XRTableCell baseCell, XRTableCell newCell, bool autoExpandTable, bool inheritBaseCellAppearance) {
            if(!autoExpandTable)
                baseCell.Weight = baseCell.Weight / 2d;
            if(inheritBaseCellAppearance)
                newCell.AssignStyle(baseCell.InnerStyle);
            newCell.Weight = baseCell.Weight;
        }
        XRTableCell GetBaseCell(IDiagramItem xrControl) {
            // A row item resolves to its first cell; an item that is neither a cell nor a row item
            // makes the cast throw InvalidCastException.
            return xrControl as XRTableCellDiagramItem == null ? ((XRTableRowDiagramItem)xrControl).XRObject.Cells[0] : ((XRTableCellDiagramItem)xrControl).XRObject;
        }
        XRTableRow GetBaseRow(IDiagramItem xrControl) {
            // A cell item resolves to the row that owns it; other non-row items make the cast
            // throw.
            return xrControl as XRTableCellDiagramItem == null ? ((XRTableRowDiagramItem)xrControl).XRObject : ((XRTableCellDiagramItem)xrControl).XRObject.Row;
        }
    }
}
