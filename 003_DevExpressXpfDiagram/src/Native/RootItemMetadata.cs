/*
 * Attaches property grid editors to five IDiagramControl properties: line jump placement, line
 * jump style, canvas size mode, theme and selected stencils. Each registration pairs a property
 * selected by lambda with a PropertyGridEditorThemeKeyExtension that names a template key. The
 * builder passed to BuildMetadata is the only object touched.
 */
namespace DevExpress.Xpf.Diagram.Native {
    using DevExpress.Mvvm.DataAnnotations;
    using DevExpress.Diagram.Core;
    using DevExpress.Internal;

    public class RootItemMetadata : IMetadataProvider<IDiagramControl> {
        public void BuildMetadata(MetadataBuilder<IDiagramControl> builder) {
            builder.Property(x => x.LineJumpPlacement).
                PropertyGridEditor(new PropertyGridEditorThemeKeyExtension("PropertyGridLineJumpPlacementTemplate"));
            builder.Property(x => x.LineJumpStyle).
                PropertyGridEditor(new PropertyGridEditorThemeKeyExtension("PropertyGridLineJumpStyleTemplate"));

            // The canvas, theme and stencil settings follow, each registered in the same
            // Property-then-PropertyGridEditor form.
            builder.Property(x => x.CanvasSizeMode).
                PropertyGridEditor(new PropertyGridEditorThemeKeyExtension("PropertyGridCanvasSizeModeTemplate"));
            builder.Property(x => x.Theme).
                PropertyGridEditor(new PropertyGridEditorThemeKeyExtension("PropertyGridThemeSelectorTemplate"));
            builder.Property(x => x.SelectedStencils).
                PropertyGridEditor(new PropertyGridEditorThemeKeyExtension("PropertyGridSelectedStencilsTemplate"));
        }
    }

}
