/*
 * Builds a fixed set of string keys for property grid editor templates, each formed as the shared
 * prefix, a middle name and the shared suffix joined by compile-time concatenation. Every member
 * is a const string, so the full text is produced by the compiler and there is no runtime state or
 * call order to respect. Any lookup that uses these keys depends on the exact composed text, so
 * changing a middle segment changes the key seen by every user of that constant. Most middle
 * segments repeat the member name, but a few differ, as noted below.
 */
namespace DevExpress.Xpf.Reports.UserDesigner.Native.Metadata {
    /// <summary>
    /// Public const fields are embedded as literals in compiled callers, so another assembly sees a
    /// changed key only after it is rebuilt against this class.
    /// </summary>
    public static class MetadataPropertyGridEditorTemplateKeys {
        /// <summary>
        /// Leading segment shared by every key below; editing it renames all keys at once.
        /// </summary>
        const string Prefix = "DevExpress_Xpf_Reports_UserDesigner_PropertyGrid_PropertyDefinitions_";
        /// <summary>
        /// Trailing segment shared by every key; for example BorderWidth composes to
        /// DevExpress_Xpf_Reports_UserDesigner_PropertyGrid_PropertyDefinitions_BorderWidth_PropertyGridEditor.
        /// </summary>
        const string Postfix = "_PropertyGridEditor";

        /// <summary>
        /// The member name starts with For but the middle segment does not, so the key ends in
        /// UseTypeConverterToStringConversion_PropertyGridEditor.
        /// </summary>
        public const string ForUseTypeConverterToStringConversion = Prefix + "UseTypeConverterToStringConversion" + Postfix;
        public const string PrinterName = Prefix + "PrinterName" + Postfix;
        public const string BookmarkParent = Prefix + "BookmarkParent" + Postfix;
        public const string BorderWidth = Prefix + "BorderWidth" + Postfix;
        public const string XRWatermark = Prefix + "XRWatermark" + Postfix;
        public const string PageRange = Prefix + "PageRange" + Postfix;
        /// <summary>
        /// The middle segment here is TextTransparency rather than the member name, so the composed
        /// key ends in TextTransparency_PropertyGridEditor.
        /// </summary>
        public const string Transparency = Prefix + "TextTransparency" + Postfix;
        public const string DataSource = Prefix + "DataSource" + Postfix;
        public const string DataMember = Prefix + "DataMember" + Postfix;
        public const string ReportFilterString = Prefix + "ReportFilterString" + Postfix;
        public const string ParameterFilterString = Prefix + "ParameterFilterString" + Postfix;
        public const string NeverEmbeddedFonts = Prefix + "NeverEmbeddedFonts" + Postfix;
        public const string PaletteName = Prefix + "PaletteName" + Postfix;
        public const string FormatString = Prefix + "FormatString" + Postfix;
        public const string Scripts = Prefix + "Scripts" + Postfix;
        public const string Image = Prefix + "Image" + Postfix;
        public const string PageBorderWidth = Prefix + "PageBorderWidth" + Postfix;
        public const string BindingSettings = Prefix + "BindingSettings" + Postfix;
        public const string BorderSide = Prefix + "BorderSide" + Postfix;
        public const string Encoding = Prefix + "Encoding" + Postfix;
        public const string Font = Prefix + "Font" + Postfix;
        public const string PdfPasswordSecurityOptions = Prefix + "PdfPasswordSecurityOptions" + Postfix;
        public const string FormattingRuleSheet = Prefix + "FormattingRuleSheet" + Postfix;
        public const string FormattingRuleCollection = Prefix + "FormattingRuleCollection" + Postfix;
        public const string BindingData = Prefix + "BindingData" + Postfix;
        /// <summary>
        /// The text of this key starts with the same characters as the BindingData key, so only a
        /// comparison of the whole string tells the two apart; the same holds for Legend and
        /// LegendCollection.
        /// </summary>
        public const string BindingDataWithoutParameters = Prefix + "BindingDataWithoutParameters" + Postfix;
        public const string XRControlStyleSheet = Prefix + "XRControlStyleSheet" + Postfix;
        public const string SeriesCollection = Prefix + "SeriesCollection" + Postfix;
        public const string CalculatedFieldCollection = Prefix + "CalculatedFieldCollection" + Postfix;
        public const string ParameterCollection = Prefix + "ParameterCollection" + Postfix;
        public const string ParameterBindingCollection = Prefix + "ParameterBindingCollection" + Postfix;
        public const string XRPivotGridCustomTotalCollection = Prefix + "XRPivotGridCustomTotalCollection" + Postfix;
        public const string XRPivotGridFieldCollection = Prefix + "XRPivotGridFieldCollection" + Postfix;
        public const string ViewType = Prefix + "ViewType" + Postfix;
        public const string DataFilterCollection = Prefix + "DataFilterCollection" + Postfix;
        public const string ChartTitleCollection = Prefix + "ChartTitleCollection" + Postfix;
        public const string XRAnnotationCollection = Prefix + "XRAnnotationCollection" + Postfix;
        public const string RecipientCollection = Prefix + "RecipientCollection" + Postfix;
        public const string XRTableOfContentsLevelCollection = Prefix + "XRTableOfContentsLevelCollection" + Postfix;
        public const string GroupFieldCollection = Prefix + "GroupFieldCollection" + Postfix;
        public const string SubBandCollection = Prefix + "SubBandCollection" + Postfix;
        public const string OLAPConnectionString = Prefix + "OLAPConnectionString" + Postfix;
        public const string Styles = Prefix + "Styles" + Postfix;
        public const string Color = Prefix + "Color" + Postfix;
        public const string CalculatedFieldExpression = Prefix + "CalculatedFieldExpression" + Postfix;
        public const string FormattingRuleCondition = Prefix + "FormattingRuleCondition" + Postfix;
        public const string LookUpValues = Prefix + "LookUpValues" + Postfix;
        public const string LookUpSettings = Prefix + "LookUpSettings" + Postfix;
        public const string Summary = Prefix + "Summary" + Postfix;
        public const string ReportSourceUrl = Prefix + "ReportSourceUrl" + Postfix;
        public const string Shape = Prefix + "Shape" + Postfix;
        public const string ShapeData = Prefix + "ShapeData" + Postfix;
        public const string XYDiagramPaneCollection = Prefix + "XYDiagramPaneCollection" + Postfix;
        public const string SecondaryAxisXCollection = Prefix + "SecondaryAxisXCollection" + Postfix;
        public const string SecondaryAxisYCollection = Prefix + "SecondaryAxisYCollection" + Postfix;
        public const string PivotGridFieldSortConditionCollection = Prefix + "PivotGridFieldSortConditionCollection" + Postfix;
        public const string ScaleBreakCollection = Prefix + "ScaleBreakCollection" + Postfix;
        public const string StripCollection = Prefix + "StripCollection" + Postfix;
        public const string ConstantLineCollection = Prefix + "ConstantLineCollection" + Postfix;
        public const string CustomAxisLabelCollection = Prefix + "CustomAxisLabelCollection" + Postfix;
        public const string MasterDetailInfoCollection = Prefix + "MasterDetailInfoCollection" + Postfix;
        public const string SqlQueryCollection = Prefix + "SqlQueryCollection" + Postfix;
        public const string Symbology = Prefix + "Symbology" + Postfix;
        public const string PivotGridFieldSortConditionFields = Prefix + "PivotGridFieldSortConditionFields" + Postfix;
        public const string PivotGridFieldSortBySummaryInfo = Prefix + "PivotGridFieldSortBySummaryInfo" + Postfix;
        public const string Description = Prefix + "Description" + Postfix;
        public const string ParameterValue = Prefix + "ParameterValue" + Postfix;
        public const string RunningBand = Prefix + "RunningBand" + Postfix;
        public const string SortingSummary = Prefix + "SortingSummary" + Postfix;
        public const string IndicatorsPaletteName = Prefix + "IndicatorsPaletteName" + Postfix;
        public const string LegendCollection = Prefix + "LegendCollection" + Postfix;
        public const string Formatting = Prefix + "Formatting" + Postfix;
        public const string Legend = Prefix + "Legend" + Postfix;
        public const string ParameterType = Prefix + "ParameterType" + Postfix;
        public const string CustomLegendItemCollection = Prefix + "CustomLegendItemCollection" + Postfix;
        public const string SparklineView = Prefix + "SparklineView" + Postfix;
        /// <summary>
        /// The middle segment is SparklineViewData rather than EditableSparklineView, so this key
        /// differs from the SparklineView key only by the added Data in the middle.
        /// </summary>
        public const string EditableSparklineView = Prefix + "SparklineViewData" + Postfix;
    }
}
