/*
 * Declares one operation, SyncGrids, for the pivot grid edit service.
 */
namespace DevExpress.Xpf.Reports.UserDesigner.PivotGridDesigner.Native {
    public interface IPivotGridEditService {
        void SyncGrids();
    }
}
