// Stand-in for vendor namespaces that 001 only imports and takes no type from; each holds one
// internal marker so that the namespace exists.
namespace DevExpress.Data.Linq {
    static class NamespaceMarker { }
}
namespace DevExpress.Data.SqlGenerator {
    static class NamespaceMarker { }
}
namespace DevExpress.PivotGrid.ServerMode {
    static class NamespaceMarker { }
}
