/*
 * Registers property grid editors for three IDiagramConnector properties: the begin arrow, the end
 * arrow and the connector type. Each registration selects a property by lambda and chains
 * PropertyGridEditor with a PropertyGridEditorThemeKeyExtension built from a fixed template key
 * string. BuildMetadata only configures the builder it is handed and keeps no state of its own.
 */
namespace DevExpress.Xpf.Diagram.Native {
    using System;
    using Windows = System.Windows;
    using Controls = System.Windows.Controls;
    using Data = System.Windows.Data;
    using Shapes = System.Windows.Shapes;
    using Media = System.Windows.Media;
    using DevExpress.Diagram.Core;
    using DevExpress.Diagram.Core.Native;
    using DevExpress.Internal;
    using DevExpress.Mvvm.DataAnnotations;
    
    public class DiagramConnectorMetadata : IMetadataProvider<IDiagramConnector> {
        public void BuildMetadata(MetadataBuilder<IDiagramConnector> builder) {
            builder.Property(x => x.BeginArrow).
                    PropertyGridEditor(new PropertyGridEditorThemeKeyExtension("PropertyGridBeginArrowTemplate"));
            builder.Property(x => x.EndArrow).
                    PropertyGridEditor(new PropertyGridEditorThemeKeyExtension("PropertyGridEndArrowTemplate"));
            builder.Property(x => x.Type).
                    PropertyGridEditor(new PropertyGridEditorThemeKeyExtension("PropertyGridConnectorTypeTemplate"));
        }
    }
}
