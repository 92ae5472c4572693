/*
 * Declares a renderer that draws into a System.Drawing Graphics by invalidated rectangle, viewport
 * and zoom, and a region exposing it.
 */
using System.Drawing;
using System.Windows;

namespace DevExpress.Xpf.Reports.UserDesigner.Native {
    public interface INativeImageRegionRenderer {
        void Render(Graphics graphics, Rect invalidateRect, Rect viewPort, double zoomFactor);
    }
    public interface INativeImageRegion {
        INativeImageRegionRenderer Renderer { get; }
        Rect LogicBounds { get; }
        bool Visible { get; }
    }
}
