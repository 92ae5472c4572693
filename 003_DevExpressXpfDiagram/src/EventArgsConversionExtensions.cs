/*
 * Converts between core IDiagramItem values and the WPF DiagramItem type in both directions.
 * Moving toward the WPF type needs casts; moving toward the core type is an implicit reference
 * conversion because DiagramItem implements IDiagramItem.
 */
using System.Collections.Generic;
using System.Linq;
using DevExpress.Utils;

namespace DevExpress.Xpf.Diagram {
    static class EventArgsConversionExtensions {
        #region item
        public static DiagramItem ToPlatformItem(this DevExpress.Diagram.Core.IDiagramItem item) {
            // Direct cast: an item that is not a DiagramItem throws InvalidCastException.
            return (DiagramItem)item;
        }
        public static System.Collections.ObjectModel.ReadOnlyCollection<DiagramItem> ToPlatformItems(this System.Collections.Generic.IEnumerable<DevExpress.Diagram.Core.IDiagramItem> items) {
            // ToArray enumerates and copies now, so later changes to the source do not show in the
            // returned collection, and a non-DiagramItem element throws during the copy.
            return new System.Collections.ObjectModel.ReadOnlyCollection<DiagramItem>(items.Cast<DiagramItem>().ToArray());
        }
        public static IList<DiagramItem> ToPlatformItemsList(this IList<DevExpress.Diagram.Core.IDiagramItem> items) {
            // Gives the bridge list both conversion directions so it can convert values going out
            // of and coming into the core list.
            return new SimpleBridgeList<DiagramItem, DevExpress.Diagram.Core.IDiagramItem>(items, ToPlatformItem, ToCoreItem);
        }
        public static DevExpress.Diagram.Core.IDiagramItem ToCoreItem(this DiagramItem item) {
            return item;
        }
        public static IEnumerable<DevExpress.Diagram.Core.IDiagramItem> ToCoreItems(this IEnumerable<DiagramItem> items) {
            return items;
        }
        #endregion
    }
}
