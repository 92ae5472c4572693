/*
 * Generic IModelRegistry variant that registers factories of type TModelFactory.
 */
namespace DevExpress.Xpf.Reports.UserDesigner.XRDiagram {
    public interface IModelRegistry<TModelFactory> : IModelRegistry {
        void Register(TModelFactory factory);
    }
}
