/*
 * A collection contract with a notification switch and a Reset method.
 */
using DevExpress.Mvvm.Native;

namespace DevExpress.Xpf.Reports.UserDesigner.Native {
    interface ICollectionWithStorage {
        bool AllowNotifications { get; set; }
        void Reset();
    }
}
