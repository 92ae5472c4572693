/*
 * Enumerates twelve theme keys for designer templates and one style: ribbon and status bar, field
 * list node, document, preview, pane, script editor, wizard dialog, context menus and parameter
 * editor.
 */
namespace DevExpress.Xpf.Reports.UserDesigner.Themes {
    public enum ReportDesignerThemeKeys {
        RibbonTemplate,
        RibbonStatusBarTemplate,
        FieldListNodeTemplate,
        DocumentTemplate,
        PreviewTemplate,
        DesignerPaneTemplate,
        ScriptEditorTemplate,
        DataSourceWizardDialogStyle,
        DefaultFieldContextMenuTemplate,
        DefaultCalculatedFieldContextMenuTemplate,
        DefaultParameterFieldContextMenuTemplate,
        ParameterEditorViewTemplate
    }
}
