/*
 * Adds a DrawingContext extension that draws an AxisLine only after CorrectForRender has adjusted
 * it.
 */
using System.Windows;
using System.Windows.Media;
using DevExpress.Diagram.Core;
using DevExpress.Diagram.Core.Native;

namespace DevExpress.Xpf.Diagram {
    static class DrawingContextExtensions {
        public static void DrawCorrectedLine(this DrawingContext drawingContext, Pen pen, AxisLine line) {
            // Reassigning the by-value parameter leaves the caller's variable unchanged.
            line = line.CorrectForRender();
            drawingContext.DrawLine(pen, line.From, line.To);
        }
    }
}
