/*
 * Supplies property grid editor metadata for two kinds of diagram object. IDiagramItem gets one
 * editor, for its Angle. DiagramItemController gets a separate editor for each of its foreground,
 * background and stroke colors. Both providers implement IMetadataProvider and only register
 * editors on the builder passed to BuildMetadata. Each editor is a
 * PropertyGridEditorThemeKeyExtension holding a template key string.
 */
namespace DevExpress.Xpf.Diagram.Native {
    using Windows = System.Windows;
    using Controls = System.Windows.Controls;
    using Data = System.Windows.Data;
    using Shapes = System.Windows.Shapes;
    using Media = System.Windows.Media;
    using DevExpress.Diagram.Core;
    using DevExpress.Diagram.Core.Native;
    using DevExpress.Internal;
    using DevExpress.Mvvm.DataAnnotations;

    public class DiagramItemMetadata : IMetadataProvider<IDiagramItem> {
        public void BuildMetadata(MetadataBuilder<IDiagramItem> builder) {
            builder.Property(x => x.Angle).
                PropertyGridEditor(new PropertyGridEditorThemeKeyExtension("PropertyGridItemAngleTemplate"));
        }
    }

    public class DiagramItemControllerMetadata : IMetadataProvider<DiagramItemController> {
        public void BuildMetadata(MetadataBuilder<DiagramItemController> builder) {
            // Each color property is given a different template key.
            builder.Property(x => x.ForegroundColor).
                PropertyGridEditor(new PropertyGridEditorThemeKeyExtension("PropertyGridForegroundColorSelectorTemplate"));
            builder.Property(x => x.BackgroundColor).
                PropertyGridEditor(new PropertyGridEditorThemeKeyExtension("PropertyGridBackgroundColorSelectorTemplate"));
            builder.Property(x => x.StrokeColor).
                PropertyGridEditor(new PropertyGridEditorThemeKeyExtension("PropertyGridStrokeColorSelectorTemplate"));
        }
    }
}
