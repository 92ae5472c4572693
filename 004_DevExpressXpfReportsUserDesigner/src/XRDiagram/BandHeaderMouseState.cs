/*
 * Three mouse states for a band header: normal, hover, focused.
 */
namespace DevExpress.Xpf.Reports.UserDesigner.XRDiagram {
    public enum BandHeaderMouseState {
        Normal,
        Hover,
        Focused
    }
}
