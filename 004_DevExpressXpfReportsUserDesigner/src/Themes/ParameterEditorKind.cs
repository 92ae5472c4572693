/*
 * Enumerates eight parameter editor kinds, including numeric, enum and multi-value editors.
 */
namespace DevExpress.Xpf.Reports.UserDesigner.Themes {
    public enum ParameterEditorKind {
        String,
        Boolean,
        DateTime,
        Guid,
        NumericIntegral,
        NumericFloat,
        Enum,
        MultiValue
    }
}
