/*
 * Pairs an ICollectionWithStorage with an IMappedList, both exposed read-only.
 */
using DevExpress.Mvvm.Native;

namespace DevExpress.Xpf.Reports.UserDesigner.Native {
    interface IMappedContainer {
        ICollectionWithStorage Collection { get; }
        IMappedList MappedList { get; }
    }
}
