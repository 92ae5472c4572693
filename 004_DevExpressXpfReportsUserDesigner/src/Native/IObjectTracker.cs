/*
 * Exposes a tracked Object alongside an ObjectPropertyChanged property-changed event.
 */
namespace DevExpress.Xpf.Reports.UserDesigner.Native {
    using System.ComponentModel;
    public interface IObjectTracker {
        event PropertyChangedEventHandler ObjectPropertyChanged;
        object Object { get; }
    }
}
