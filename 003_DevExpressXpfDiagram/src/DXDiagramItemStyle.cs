/*
 * Wraps a WPF Style so core diagram code can pass it around as an item style.
 */
using System.Windows;
using DevExpress.Diagram.Core;

namespace DevExpress.Xpf.Diagram {
    class DXDiagramItemStyle : IDiagramItemStyle {
        public readonly Style Style;

        public DXDiagramItemStyle(Style style) {
            Style = style;
        }
    }
}
