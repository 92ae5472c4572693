/*
 * Keeps a report element's stored control location and size in step with its diagram bounds.
 * CreateControlAdjustment writes bounds into the stored properties, and UpdateControlLayout copies
 * the stored values back into the diagram bounds.
 */
using System.Windows;
using DevExpress.Diagram.Core;
using DevExpress.Diagram.Core.Native;
using DevExpress.Diagram.Core.InteractiveLayout;
using DevExpress.Diagram.Core.InteractiveLayout.Native;

namespace DevExpress.Xpf.Reports.UserDesigner.XRDiagram {
    public static class ReportElementDiagramItemHelper {
        /// <summary>
        /// The location and size are computed by lambdas from diagramBounds, converted into the
        /// owner's coordinates. They are combined with baseAdjustment, so one adjustment updates
        /// all three together.
        /// </summary>
        public static IAdjustment CreateControlAdjustment(IReportElementDiagramItem item, Rect_Angle_Sides diagramBounds, IAdjustment baseAdjustment) {
            return new CombinedAdjustment(new IAdjustment[] {
                new PointAdjustment(item, XRDiagramItemProperties.ControlLocationProperty, () => ((IDiagramItem)item).Owner().GetItemRelativeRect(diagramBounds.Rect).Location),
                new SizeAdjustment(item, XRDiagramItemProperties.ControlSizeProperty, () => ((IDiagramItem)item).Owner().GetItemRelativeRect(diagramBounds.Rect).Size),
                baseAdjustment });
        }
        public static void UpdateControlLayout(IReportElementDiagramItem item) {
            ((IDiagramItem)item).SetBounds(new Rect(item.LayoutProperties.ControlLocation, item.LayoutProperties.ControlSize));
        }
    }
}
