/*
 * Enums of theme resource keys for the diagram control, designer toolbar, toolbox, rulers and
 * command or source items, plus two markup-extension classes that expose the command and
 * source-item keys to XAML. An enum member's number follows its declaration order. Inserting a
 * member mid-list shifts every later value, which matters wherever a key is handled as a number
 * rather than by name.
 */
namespace DevExpress.Xpf.Diagram.Themes {
	#region ThemeKeys
	/// <summary>
	/// Keys for the canvas and page: backgrounds and their templates, plus the page setup template
	/// and window style. DiagramControlBackground also appears in ControlsThemeKeys, but the two
	/// belong to different enum types and are not the same value.
	/// </summary>
	public enum DiagramControlThemeKeys {
		DiagramControlBackground,
		BackgroundTemplate,
		PageBackground,
		PageBackgroundTemplate,
		PageSetupTemplate,
		PageSetupWindowStyle,
	}

	/// <summary>
	/// Designer toolbar keys. Most of them name styles, but FontFamilyEditorWidth and
	/// FontSizeEditorWidth name widths, and FitToPage and FitToWidth lack the Style suffix. The six
	/// tool styles, Pointer, Connector, Rectangle, Ellipse, RightTriangle and Hexagon, match the
	/// six SelectTool_ entries in DesignerControlCommandsThemeKeys.
	/// </summary>
	public enum DiagramDesignerControlThemeKeys {
		PointerToolStyle,
		ConnectorToolStyle,
		RectangleToolStyle,
		EllipseToolStyle,
		RightTriangleToolStyle,
		HexagonToolStyle,
		LiveResizingButtonStyle,
		SnapToGridButtonStyle,
		SnapToItemsButtonStyle,
		EmptySelectionButtonStyle,
		SnapDistanceEditorStyle,
		FontFamilySelectorStyle,
		FontSizeSelectorStyle,
		FontBoldButtonStyle,
		FontItalicButtonStyle,
		FontUnderlineButtonStyle,
		FontStrikethroughButtonStyle,
		FontBackgroundSplitButtonStyle,
		FontForegroundSplitButtonStyle,
		FontFamilyEditorWidth,
		FontSizeEditorWidth,
		ThemeSelectorGalleryItemStyle,
		PageSizeBarItemStyle,
		GridSizeBarItemStyle,
		CanvasAutoSizeBarItemStyle,
		PaperOrientationBarItemStyle,
		ShapeBackgroundColorSplitButtonStyle,
		ShapeForegroundColorSplitButtonStyle,
		ShapeStrokeColorSplitButtonStyle,
		ReLayoutStyle,
		ReLayoutTreeStyle,
		ReLayoutSugiyamaStyle,
		SetPageSizeButtonStyle,
		FitToPage,
		FitToWidth,
		FitToDrawingButtonStyle,
		ShowGridItemStyle,
		ShowRulerItemStyle,
		ShowPageBreaksItemStyle,
		MenuSeparatorStyle,
		FontRibbonGroupSeparatorStyle,
		ExportAsStyle,
		PrintMenuStyle,
	}

	/// <summary>
	/// Toolbox keys for the background, the stencil group margin and shape presenter sizing.
	/// </summary>
	public enum DiagramToolboxControlThemeKeys {
		Background,
		StencilGroupMargin,
		ShapePresenterSize,
		ShapeDescriptionWidth,
	}

	/// <summary>
	/// Ruler keys: shadow, brushes, per-orientation backgrounds, scale font size and overall size.
	/// </summary>
	public enum RulerThemeKeys {
		Shadow,
		Foreground,
		HorizontalBackground,
		VerticalBackground,
		BorderBrush,
		TickBrush,
		ScaleFontSize,
		Size,
	}
	#endregion

	#region Settings and Resources

	/// <summary>
	/// One entry per ribbon or menu command, named after the command. An underscore separates the
	/// command from its variant, for example ExportDiagram_PNG or TreeLayout_Left. Every command
	/// has a pair: a Style key and a StyleBase key with the same prefix. Adding a command means
	/// adding both members of its pair.
	/// </summary>
	public enum DesignerControlCommandsThemeKeys {
		BringForwardCommandItemStyle,
		BringForwardCommandItemStyleBase,
		BringToFrontCommandItemStyle,
		BringToFrontCommandItemStyleBase,
		CopyCommandItemStyle,
		CopyCommandItemStyleBase,
		CutCommandItemStyle,
		CutCommandItemStyleBase,
		DecreaseFontSizeCommandItemStyle,
		DecreaseFontSizeCommandItemStyleBase,
		ExportDiagram_BMPCommandItemStyle,
		ExportDiagram_BMPCommandItemStyleBase,
		ExportDiagram_GIFCommandItemStyle,
		ExportDiagram_GIFCommandItemStyleBase,
		ExportDiagram_JPEGCommandItemStyle,
		ExportDiagram_JPEGCommandItemStyleBase,
		ExportDiagram_PNGCommandItemStyle,
		ExportDiagram_PNGCommandItemStyleBase,
		FitToDrawingCommandItemStyle,
		FitToDrawingCommandItemStyleBase,
		FitToPageCommandItemStyle,
		FitToPageCommandItemStyleBase,
		FitToWidthCommandItemStyle,
		FitToWidthCommandItemStyleBase,
		IncreaseFontSizeCommandItemStyle,
		IncreaseFontSizeCommandItemStyleBase,
		NewFileCommandItemStyle,
		NewFileCommandItemStyleBase,
		OpenFileCommandItemStyle,
		OpenFileCommandItemStyleBase,
		PasteCommandItemStyle,
		PasteCommandItemStyleBase,
		PrintCommandItemStyle,
		PrintCommandItemStyleBase,
		QuickPrintCommandItemStyle,
		QuickPrintCommandItemStyleBase,
		RedoCommandItemStyle,
		RedoCommandItemStyleBase,
		SaveFileAsCommandItemStyle,
		SaveFileAsCommandItemStyleBase,
		SaveFileCommandItemStyle,
		SaveFileCommandItemStyleBase,
		SelectTool_ConnectorToolCommandItemStyle,
		SelectTool_ConnectorToolCommandItemStyleBase,
		SelectTool_EllipseToolCommandItemStyle,
		SelectTool_EllipseToolCommandItemStyleBase,
		SelectTool_HexagonToolCommandItemStyle,
		SelectTool_HexagonToolCommandItemStyleBase,
		SelectTool_PointerToolCommandItemStyle,
		SelectTool_PointerToolCommandItemStyleBase,
		SelectTool_RectangleToolCommandItemStyle,
		SelectTool_RectangleToolCommandItemStyleBase,
		SelectTool_RightTriangleToolCommandItemStyle,
		SelectTool_RightTriangleToolCommandItemStyleBase,
		SendBackwardCommandItemStyle,
		SendBackwardCommandItemStyleBase,
		SendToBackCommandItemStyle,
		SendToBackCommandItemStyleBase,
		SetHorizontalAlignment_CenterCommandItemStyle,
		SetHorizontalAlignment_CenterCommandItemStyleBase,
		SetHorizontalAlignment_JustifyCommandItemStyle,
		SetHorizontalAlignment_JustifyCommandItemStyleBase,
		SetHorizontalAlignment_LeftCommandItemStyle,
		SetHorizontalAlignment_LeftCommandItemStyleBase,
		SetHorizontalAlignment_RightCommandItemStyle,
		SetHorizontalAlignment_RightCommandItemStyleBase,
		SetPageParameters_PageSizeCommandItemStyle,
		SetPageParameters_PageSizeCommandItemStyleBase,
		SetVerticalAlignment_BottomCommandItemStyle,
		SetVerticalAlignment_BottomCommandItemStyleBase,
		SetVerticalAlignment_CenterCommandItemStyle,
		SetVerticalAlignment_CenterCommandItemStyleBase,
		SetVerticalAlignment_TopCommandItemStyle,
		SetVerticalAlignment_TopCommandItemStyleBase,
		SugiyamaLayout_DownCommandItemStyle,
		SugiyamaLayout_DownCommandItemStyleBase,
		SugiyamaLayout_LeftCommandItemStyle,
		SugiyamaLayout_LeftCommandItemStyleBase,
		SugiyamaLayout_RightCommandItemStyle,
		SugiyamaLayout_RightCommandItemStyleBase,
		SugiyamaLayout_UpCommandItemStyle,
		SugiyamaLayout_UpCommandItemStyleBase,
		ToggleFontBoldCommandItemStyle,
		ToggleFontBoldCommandItemStyleBase,
		ToggleFontItalicCommandItemStyle,
		ToggleFontItalicCommandItemStyleBase,
		ToggleFontStrikethroughCommandItemStyle,
		ToggleFontStrikethroughCommandItemStyleBase,
		ToggleFontUnderlineCommandItemStyle,
		ToggleFontUnderlineCommandItemStyleBase,
		TreeLayout_DownCommandItemStyle,
		TreeLayout_DownCommandItemStyleBase,
		TreeLayout_LeftCommandItemStyle,
		TreeLayout_LeftCommandItemStyleBase,
		TreeLayout_RightCommandItemStyle,
		TreeLayout_RightCommandItemStyleBase,
		TreeLayout_UpCommandItemStyle,
		TreeLayout_UpCommandItemStyleBase,
		UndoCommandItemStyle,
		UndoCommandItemStyleBase,
	}

	/// <summary>
	/// Keys for items that stand for a value choice: auto-size modes, page orientations and
	/// standard paper sizes. Like the command keys, every choice has a Style key and a StyleBase
	/// key.
	/// </summary>
	public enum DesignerControlSourceItemsThemeKeys {
		AutoSize_AutoSizeItemStyle,
		AutoSize_AutoSizeItemStyleBase,
		AutoSize_FillItemStyle,
		AutoSize_FillItemStyleBase,
		AutoSize_NoneItemStyle,
		AutoSize_NoneItemStyleBase,
		PageOrientation_HorizontalItemStyle,
		PageOrientation_HorizontalItemStyleBase,
		PageOrientation_VerticalItemStyle,
		PageOrientation_VerticalItemStyleBase,
		PageSize_A3ItemStyle,
		PageSize_A3ItemStyleBase,
		PageSize_A4ItemStyle,
		PageSize_A4ItemStyleBase,
		PageSize_A5ItemStyle,
		PageSize_A5ItemStyleBase,
		PageSize_B4ItemStyle,
		PageSize_B4ItemStyleBase,
		PageSize_B5ItemStyle,
		PageSize_B5ItemStyleBase,
		PageSize_ExecutiveItemStyle,
		PageSize_ExecutiveItemStyleBase,
		PageSize_LegalItemStyle,
		PageSize_LegalItemStyleBase,
		PageSize_LetterItemStyle,
		PageSize_LetterItemStyleBase,
		PageSize_StatementItemStyle,
		PageSize_StatementItemStyleBase,
		PageSize_TabloidItemStyle,
		PageSize_TabloidItemStyleBase,
	}

	/// <summary>
	/// Empty subclass that closes the generic ThemeKeyExtensionBase over the command key enum, so
	/// XAML can name it as a markup extension, since XAML cannot easily write generic type
	/// arguments. All behavior comes from the base class.
	/// </summary>
	public class DesignerControlCommandsThemeKeysExtension : DevExpress.Xpf.Utils.Themes.ThemeKeyExtensionBase<DesignerControlCommandsThemeKeys> { }
	/// <summary>
	/// Same arrangement for the source-item key enum.
	/// </summary>
	public class DesignerControlSourceItemsThemeKeysExtension : DevExpress.Xpf.Utils.Themes.ThemeKeyExtensionBase<DesignerControlSourceItemsThemeKeys> { }
	#endregion
}
