/*
 * Keys for themed diagram resources: page border, grid line, background, selection preview, page
 * border thickness, connector arrow size and drag preview opacity.
 */
namespace DevExpress.Xpf.Diagram.Themes {
	#region ThemeKeys

	public enum ControlsThemeKeys {
		PageBorderBrush,

		GridLineBrush,
		DiagramControlBackground,

		SelectionPreviewBackground,
		SelectionPreviewBorderBrush,

		PageBorderThickness,

		DiagramConnectorArrowSize,
		DragPreviewOpacity
	}

	#endregion
}
