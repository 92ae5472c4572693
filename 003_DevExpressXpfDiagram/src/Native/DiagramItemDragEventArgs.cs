/*
 * Base for routed drag event arguments on diagram items; GetPosition reads the live mouse position
 * relative to the given element.
 */
using System.Windows;
using System.Windows.Input;

namespace DevExpress.Xpf.Diagram.Native {
    abstract class DiagramItemDragEventArgs : RoutedEventArgs {
        public DiagramItemDragEventArgs(RoutedEvent routedEvent, object source)
            : base(routedEvent, source) {
        }
        public Point GetPosition(IInputElement relativeTo) {
            return Mouse.GetPosition(relativeTo);
        }
    }
}
