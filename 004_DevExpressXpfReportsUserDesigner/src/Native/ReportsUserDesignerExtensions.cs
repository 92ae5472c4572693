/*
 * Extension methods that route report-designer edits through the diagram control's
 * selection-restoring transaction. The MakeChanges overloads for the document and the report item
 * check for null and then forward to the diagram control's version. That version wraps the
 * transaction in a change service and passes the service to the caller. The two band-level helpers
 * first run the caller's action or a move of one item. Then, in the same transaction, they copy
 * each leveled band's report-object Level into its layout properties.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using DevExpress.Utils;
using DevExpress.Mvvm.Native;
using DevExpress.Xpf.Reports.UserDesigner.XRDiagram;
using DevExpress.XtraReports.UI;
using DevExpress.Diagram.Core;
using DevExpress.Diagram.Core.Native;

namespace DevExpress.Xpf.Reports.UserDesigner.Native {
    public static class XRDiagramControlExtensions {
        /// <summary>
        /// Both arguments are checked before the transaction starts. The service is built inside
        /// the selection-restoring callback, so every change the action makes through it runs
        /// within that one transaction.
        /// </summary>
        public static void MakeChanges(this XRDiagramControl diagram, Action<IXRChangeService> action) {
            Guard.ArgumentNotNull(diagram, "diagram");
            Guard.ArgumentNotNull(action, "action");

            diagram.ExecuteWithSelectionRestore(transaction => {
                var service = new XRChangeService(diagram.RootItem, transaction);
                action(service);
            });
        }
        /// <summary>
        /// A null bandsEvaluator selects every leveled band. The action runs before the bands are
        /// gathered, so levels are read after its changes.
        /// </summary>
        public static void ExecuteWithUpdateBandLevelsAndSelectionRestore(this XRDiagramControl diagramControl, Action<ITransaction> action, Func<BandDiagramItem, bool> bandsEvaluator = null) {
            diagramControl.ExecuteWithSelectionRestore(transaction => {
                action(transaction);
                var updatableBands = GetBandsToUpdate(diagramControl.RootItem, bandsEvaluator ?? (x => true));
                // Levels are written in a nested Execute on the same transaction. A band whose
                // object is not a GroupBand is cast to DetailReportBand, so every kind in
                // LeveledBandKinds must belong to one of these two types, or the cast throws.
                updatableBands.Do(bands => transaction.Execute(t => bands.ForEach(x => x.LayoutProperties.Level = x.XRObject is GroupBand ? ((GroupBand)x.XRObject).Level : ((DetailReportBand)x.XRObject).Level)));
            });
        }
        /// <summary>
        /// The move uses all sides and the optional child index inside the owner. Selection is then
        /// restored to the moved item rather than to the earlier selection.
        /// </summary>
        public static void DrawItemWithUpdateBandLevels(this XRDiagramControl diagramControl, IDiagramItem item, IDiagramItem owner, Rect rect, int? index = default(int?), Func<BandDiagramItem, bool> bandsEvaluator = null) {
            var moveInfo = new[] { DevExpress.Diagram.Core.InteractiveLayout.ItemMoveInfo.Move(item, owner, new Rect_Angle(rect), Sides.All, index) };            
            diagramControl.ExecuteWithSelectionRestore(transaction => {
                DevExpress.Diagram.Core.InteractiveLayout.MoveHelper.DoMoveItems(diagramControl, transaction, moveInfo);
                var updatableBands = GetBandsToUpdate(diagramControl.RootItem, bandsEvaluator ?? (x => true));
                updatableBands.Do(bands => transaction.Execute(t => bands.ForEach(x => x.LayoutProperties.Level = x.XRObject is GroupBand ? ((GroupBand)x.XRObject).Level : ((DetailReportBand)x.XRObject).Level)));
            }, DevExpress.Diagram.Core.Native.RestoreSelectionInfo.RestoreSpecificItems(moveInfo.Select(x => x.Item).ToArray()));
        }
        /// <summary>
        /// The root report item is excluded. Only descendant bands whose kind is in
        /// LeveledBandKinds and that pass the evaluator are kept. The query is deferred, so it runs
        /// when ForEach enumerates it.
        /// </summary>
        static IEnumerable<BandDiagramItem> GetBandsToUpdate(XtraReportDiagramItem rootReportItem, Func<BandDiagramItem, bool> bandsEvaluator) {
            return rootReportItem.GetSelfAndChildren().Except(rootReportItem.Yield()).OfType<BandDiagramItem>().Where(b => XRDiagram.Layout.BandLayoutProperties.LeveledBandKinds.Contains(b.BandKind) && bandsEvaluator(b));
        }
    }
    public static class ReportDesignerDocumentExtensions {
        /// <summary>
        /// Throws only for a null document; a null action is caught by the diagram overload.
        /// </summary>
        public static void MakeChanges(this ReportDesignerDocument document, Action<IXRChangeService> action) {
            Guard.ArgumentNotNull(document, "document");
            document.Diagram.MakeChanges(action);
        }
    }
    public static class XtraReportDiagramItemExtensions {
        /// <summary>
        /// Same forwarding as the document overload, reached through the item's diagram.
        /// </summary>
        public static void MakeChanges(this XtraReportDiagramItem reportDiagramItem, Action<IXRChangeService> action) {
            Guard.ArgumentNotNull(reportDiagramItem, "reportDiagramItem");
            reportDiagramItem.Diagram.MakeChanges(action);
        }
    }
}
