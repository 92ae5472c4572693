/*
 * Holds string keys for property-grid editor templates. They cover arrows, connector type, item
 * angle, line jump placement and style, canvas size mode, theme, the foreground, background and
 * stroke colors, and selected stencils. Each value is spelled exactly like its constant's name. A
 * template registered under one of these strings must use the same text, so changing a value
 * without changing the place that registers the template would make the lookup fail. Because they
 * are const, referencing assemblies copy the literal in at build time.
 */
namespace DevExpress.Xpf.Diagram.Native {
	public static class MetadataPropertyGridEditorTemplateKeys {
		public const string PropertyGridBeginArrowTemplate = "PropertyGridBeginArrowTemplate";
		public const string PropertyGridEndArrowTemplate = "PropertyGridEndArrowTemplate";
		public const string PropertyGridConnectorTypeTemplate = "PropertyGridConnectorTypeTemplate";
		public const string PropertyGridItemAngleTemplate = "PropertyGridItemAngleTemplate";
		public const string PropertyGridLineJumpPlacementTemplate = "PropertyGridLineJumpPlacementTemplate";
		public const string PropertyGridLineJumpStyleTemplate = "PropertyGridLineJumpStyleTemplate";
		public const string PropertyGridCanvasSizeModeTemplate = "PropertyGridCanvasSizeModeTemplate";
		public const string PropertyGridThemeSelectorTemplate = "PropertyGridThemeSelectorTemplate";
		public const string PropertyGridForegroundColorSelectorTemplate = "PropertyGridForegroundColorSelectorTemplate";
		public const string PropertyGridBackgroundColorSelectorTemplate = "PropertyGridBackgroundColorSelectorTemplate";
		public const string PropertyGridStrokeColorSelectorTemplate = "PropertyGridStrokeColorSelectorTemplate";
		public const string PropertyGridSelectedStencilsTemplate = "PropertyGridSelectedStencilsTemplate";
	}
}
