/*
 * Declares the shared vocabulary of the dashboard's native layer. It holds string constants for
 * category names, dashboard item type codes, data item container kinds and the distinct-count
 * function, and enums for change reasons, field and value types, data node kinds, loading results
 * and filter contexts. It also declares event delegates and the interfaces that components
 * implement for parameters, coloring, data rows and sets, loading, exporting and
 * customization-service registration. Nothing here holds state or runs logic; each type only fixes
 * the names, values and member signatures that other code agrees on.
 */
namespace DevExpress.DashboardCommon.Native {
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Drawing;
    using DevExpress.Data;
    using DevExpress.Data.IO;
    /// <summary>
    /// Because these are const, each value is compiled into every place that reads it, so changing
    /// one takes effect only where that code is rebuilt.
    /// </summary>
    internal static class CategoryNames {
        public const string Behavior = "Behavior";
        public const string Data = "Data";
        public const string Connection = "Connection";
        public const string Format = "Format";
        public const string General = "General";
        public const string Interactivity = "Interactivity";
        public const string Layout = "Layout";
        public const string Style = "Style";
        public const string Elements = "Elements";
    }
    /// <summary>
    /// Values follow declaration order from zero, so View is 0 and MapFile is 10. The blank lines
    /// only group related reasons; inserting a member shifts every later number, which matters
    /// wherever a reason is stored or compared as an integer.
    /// </summary>
    public enum ChangeReason {
        View,
        Caption,

        Interactivity,
        InteractivityCrossDataSource,

        ClientData,
        RawData,

        Coloring,
        UseGlobalColoring,

        DashboardItemLoadCompleted,
        DashboardItemGroup,
        MapFile
    }
    /// <summary>
    /// Two separate strings name the same distinct-count aggregate: a lowercase function name and a
    /// differently cased expression-editor name. A caller has to pick the one its context expects,
    /// since they are not equal under ordinal comparison.
    /// </summary>
    public static class DashboardDistinctCountFunction {
        public const string FunctionName = "dashboarddistinctcount";
        public const string ExpressionEditorName = "CountDistinct";
    }
    /// <summary>
    /// Each of the 19 codes is its member name in upper case, for example BoundImage becomes
    /// "BOUNDIMAGE". A case-sensitive comparison against a mixed-case string such as "Grid" will
    /// not match.
    /// </summary>
    public static class DashboardItemType {
        public const string Grid = "GRID";
        public const string Chart = "CHART";
        public const string RangeFilter = "RANGEFILTER";
        public const string Pie = "PIE";
        public const string Gauge = "GAUGE";
        public const string Card = "CARD";
        public const string Pivot = "PIVOT";
        public const string Image = "IMAGE";
        public const string BoundImage = "BOUNDIMAGE";
        public const string Text = "TEXT";
        public const string ChoroplethMap = "CHOROPLETHMAP";
        public const string GeoPointMap = "GEOPOINTMAP";
        public const string BubbleMap = "BUBBLEMAP";
        public const string PieMap = "PIEMAP";
        public const string Combobox = "COMBOBOX";
        public const string ListBox = "LISTBOX";
        public const string TreeView = "TREEVIEW";
        public const string Group = "GROUP";
        public const string ScatterChart = "SCATTERCHART";
    }
    public enum DataFieldFilterEditorType { Text, ComboBox, DateTime }
    /// <summary>
    /// The first member is zero, so an unassigned DataFieldType reads as Text rather than Unknown.
    /// </summary>
    public enum DataFieldType {
        Text,
        DateTime,
        Bool,
        Integer,
        Float,
        Double,
        Decimal,
        Enum,
        Custom,
        Unknown
    }
    public enum DataFieldsBrowserDisplayMode { All, Measures, Dimensions, None }
    /// <summary>
    /// Each constant's value is exactly its member name, so the string and the identifier can be
    /// used interchangeably when matching kinds.
    /// </summary>
    public static class DataItemContainerKind {
        public const string MasterFilterDimension = "MasterFilterDimension";
        public const string Hidden = "Hidden";
        public const string Column = "Column";
        public const string Row = "Row";
        public const string Value = "Value";
        public const string Argument = "Argument";
        public const string Pane = "Pane";
        public const string Series = "Series";
        public const string SeriesDimension = "SeriesDimension";
        public const string Dimension = "Dimension";
        public const string Measure = "Measure";
        public const string GridColumn = "GridColumn";
    }
    public enum DataItemXmlType { Element, Attribute }
    /// <summary>
    /// Unknown is zero and is therefore the default. The OLAP members run from OlapDataSource at 8
    /// to OlapHierarchy at 16, mostly in folder-then-item pairs.
    /// </summary>
    public enum DataNodeType {
        Unknown,
        DataSource,
        DataTable,
        DataMember,
        DataField,
        CalculatedFields,
        CalculatedDataField,
        ExpressionFields,
        OlapDataSource,
        OlapMeasureFolder,
        OlapMeasure,
        OlapDimensionFolder,
        OlapDimension,
        OlapKpiFolder,
        OlapKpi,
        OlapFolder,
        OlapHierarchy
    }
    public enum DataSourceAction { Fill, RebuildResultSchema }
    /// <summary>
    /// Handlers receive the raising object and a DataSourceDataLoadedEventArgs carrying the load
    /// details.
    /// </summary>
    public delegate void DataSourceDataLoadedEventHandler(object sender, DataSourceDataLoadedEventArgs args);
    /// <summary>
    /// Success is zero, so a default-initialized result type reads as a success even when nothing
    /// was loaded.
    /// </summary>
    public enum DataSourceLoadingResultType { Success, Aborted, OutOfMemory, Errors }
    /// <summary>
    /// Unlike DataFieldType, this enum separates signed and unsigned integers by width. A
    /// conversion between the two has to map several members, such as Short or ULong, onto one.
    /// </summary>
    public enum DescriptorValueType {
        String,
        Char,
        DateTime,
        Bool,
        Byte,
        SByte,
        Short,
        UShort,
        Integer,
        UInteger,
        Long,
        ULong,
        Float,
        Double,
        Decimal,
        Enum,
        Object,
        Unknown
    }
    public enum ExtractCreationFormCommand { SetWaitFormObject, SetPosition, StartTimer, ReadRow }
    public enum FakeDataAggregateType { Independent, Subcategory, Cartesian }
    public enum FilterContextType { DataSource, ItemFilter, MasterFilter, DrillDown, TopN, Expand }
    public enum FilterElementTypeDescription {
        None,
        Radio,
        Checked
    }
    public delegate void FormatRuleCollectionChangedEventHandler(object sender, FormatRuleCollectionChangedEventArgs e);
    public delegate System.ComponentModel.ISite GetSiteCallback();
    public enum GridColumnValueBarDisplayMode { Value, Bar }
    /// <summary>
    /// Both methods return IParameter sequences. The contract itself does not say how the actual
    /// set differs from the full one; each implementer decides that.
    /// </summary>
    public interface IActualParametersProvider {
        IEnumerable<DevExpress.Data.IParameter> GetParameters();
        IEnumerable<DevExpress.Data.IParameter> GetActualParameters();
    }
    /// <summary>
    /// Values are read and written per SummaryItemTypeEx through the indexer, next to a sequence of
    /// types and a decimal argument.
    /// </summary>
    public interface IAggregationInfo {
        decimal Argument { get; }
        IEnumerable<SummaryItemTypeEx> Types { get; }
        object this[SummaryItemTypeEx type] { get; set; }
    }
    /// <summary>
    /// The indexer has only a getter, and no membership test is declared. What a missing key
    /// returns is left to each implementation.
    /// </summary>
    public interface IAssocArray<TKey, TValue> {
        TValue this[TKey index] { get; }
    }
    public interface IAttributeMap {
        Dimension AttributeDimension { get; set; }
        string AttributeName { get; set; }
        Measure Value { get; set; }
    }
    /// <summary>
    /// BackColor is nullable, so an instance can carry no explicit color at all. AppearanceType is
    /// read-only here, while the bar variant below lets its predefined color be set.
    /// </summary>
    public interface IBackColorStyleSettings : IStyleSettings, IXmlSerializableElement {
        Color? BackColor { get; set; }
        FormatConditionAppearanceType AppearanceType { get; }
    }
    public interface IBarColorStyleSettings : IStyleSettings, IXmlSerializableElement {
        Color? Color { get; set; }
        FormatConditionAppearanceType PredefinedColor { get; set; }
    }
    /// <summary>
    /// Color here is a non-nullable Color, unlike the nullable colors of the style settings above,
    /// so an instance always holds a concrete color.
    /// </summary>
    public interface IBarStyleSettingsInfo {
        Color Color { get; set; }
        bool ShowBarOnly { get; set; }
        bool AllowNegativeAxis { get; set; }
        bool DrawAxis { get; set; }
        decimal NormalizedValue { get; set; }
        decimal ZeroPosition { get; set; }
    }
    /// <summary>
    /// Both methods work on the same typed stream format. Deserialize has to read values in the
    /// order and types Serialize wrote them, or later fields will be misread.
    /// </summary>
    public interface IBinarySerializable {
        void Serialize(TypedBinaryWriter writer);
        void Deserialize(TypedBinaryReader reader);
    }
    /// <summary>
    /// Joins the calculated field collection with change and corruption events and disposal. A
    /// caller owning the controller is expected to dispose it.
    /// </summary>
    public interface ICalculatedFieldsController : ICalculatedFieldsProvider, IDisposable {
        event EventHandler<DataSourceCalculatedFieldChangedEventArgs> CalculatedFieldChanged;
        event EventHandler<DataSourceCalcFieldCollectionChangedEventArgs> CalculatedFieldsCorrupted;
        event EventHandler<DataSourceCalcFieldCollectionChangedEventArgs> CalculatedFieldCollectionChanged;
        event EventHandler<EventArgs> ConstructTree;
        event EventHandler<EventArgs> CalculatedFieldsChanged;
        bool IsCalculatedFieldNameValid(string name);
        List<CalculatedField> GetAffectedCalculatedFields(List<string> affectedParametersNames);
        void OnParametersChanged(IEnumerable<string> affectedParametersNames);
        void ClearTypesCache();
        bool GetIsCalculatedFieldValid(CalculatedField field);
        /// <summary>
        /// The two overloads resolve a type either from a raw expression with its data member and
        /// name, or from an existing field.
        /// </summary>
        Type QueryExpressionType(string expression, string dataMember, string name);
        Type QueryExpressionType(CalculatedField field);
        string GetPatchedFinalExpression(CalculatedField field, Type toType);
    }
    public interface ICalculatedFieldsProvider {
        CalculatedFieldCollection CalculatedFields { get; }
    }
    /// <summary>
    /// OnChanged takes the event arguments directly, so implementations can raise Changed for
    /// changes reported from outside.
    /// </summary>
    public interface IChangeService {
        event EventHandler<ChangedEventArgs> Changed;
        void OnChanged(ChangedEventArgs e);
    }
    /// <summary>
    /// One GetTitle method serves both axes, with the flag choosing the secondary one.
    /// </summary>
    public interface IChartAxisContainer {
        bool isReverseRequiredForContinuousScale { get; }
        void OnChanged(ChangeReason reason, object context);
        string GetTitle(bool isSecondary);
    }
    public interface IChartModel {
        ChartLegend Legend { get; }
        bool Rotated { get; set; }
    }
    /// <summary>
    /// Exposes loading and change-lock flags together with the change service.
    /// </summary>
    public interface IColorSchemeContext {
        bool Loading { get; }
        bool IsChangeLocked { get; }
        IChangeService ChangeService { get; }
    }
    public interface IColorSchemeProvider {
        ColoringSchemeDefinition GetColoringScheme();
        IList<object[]> GetColoringValues(ColorRepositoryKey repositoryKey, IActualParametersProvider parameters);
    }
    /// <summary>
    /// The local and actual caches are looked up by item name, while the global cache takes no
    /// argument.
    /// </summary>
    public interface IColoringCacheProvider {
        ColorRepository GetLocalColoringCache(string itemName);
        ColorRepository GetGlobalColoringCache();
        ColorRepository GetActualColoringCache(string itemName);
    }
    public interface ICurrencyCultureNameProvider {
        string CurrencyCultureName { get; }
    }
    /// <summary>
    /// Unregister receives only the data source, so an implementation must be able to find a
    /// registration from the data source instance alone. The same holds for the two interfaces that
    /// follow.
    /// </summary>
    public interface ICustomExcelDataSourceServiceRegistrationService {
        void Register(DevExpress.DataAccess.Native.Excel.IExcelOptionsCustomizationService service,
            DevExpress.DataAccess.Excel.ExcelDataSource sqlDataSource);
        void Unregister(DevExpress.DataAccess.Excel.ExcelDataSource sqlDataSource);
    }
    public interface ICustomExtractDataSourceServiceRegistrationService {
        void Register(
            IDashboardExtractCustomizationService service,
            DashboardExtractDataSource sqlDataSource);
        void Unregister(DashboardExtractDataSource sqlDataSource);
    }
    public interface ICustomSqlDataSourceServiceRegistrationService {
        void Register(
            IDashboardSqlCustomizationService service,
            DevExpress.DataAccess.Sql.SqlDataSource sqlDataSource);
        void Unregister(DevExpress.DataAccess.Sql.SqlDataSource sqlDataSource);
    }
    /// <summary>
    /// Declares both ComponentName and Name, plus a NameChanging event raised before a rename.
    /// </summary>
    public interface IDashboardComponent : IComponent, ISupportInitialize, IDisposable {
        string ComponentName { get; set; }
        string Name { get; set; }
        event EventHandler<NameChangingEventArgs> NameChanging;
    }
    public interface IDashboardCustomSqlQueryValidator {
        void Validate(ValidateDashboardCustomSqlQueryEventArgs args);
    }
    /// <summary>
    /// LoadData returns a result object, while RebuildResultSchema returns nothing. Both take the
    /// same data sources and parameters.
    /// </summary>
    public interface IDashboardDataLoader {
        DataSourceLoadingResult LoadData(IEnumerable<IDashboardDataSource> dataSources, IEnumerable<IParameter> parameters);
        void RebuildResultSchema(IEnumerable<IDashboardDataSource> dataSources, IEnumerable<IParameter> parameters);
    }
    /// <summary>
    /// Values are reachable by position or by column name. Index and ListSourceRowIndex are
    /// separate numbers for one row and need not be equal.
    /// </summary>
    public interface IDashboardDataRow {
        IDashboardDataSet DataSource { get; }
        int Length { get; }
        int Index { get; }
        int ListSourceRowIndex { get; }
        object this[int index] { get; }
        object this[string columnName] { get; }
        System.Collections.IList ToList();
    }
    /// <summary>
    /// Combines row enumeration, typed-list metadata and disposal. Cells can be read through the
    /// row indexer or directly with a row index plus a column index or name.
    /// </summary>
    public interface IDashboardDataSet : IEnumerable<IDashboardDataRow>, IDisposable, ITypedList {
        int GetRowIndex(object value);
        int RowCount { get; }
        IDashboardDataRow this[int index] { get; }
        object this[int rowIndex, int columnIndex] { get; }
        object this[int rowIndex, string columnName] { get; }
        event ListChangedEventHandler ListChanged;
        System.Collections.Generic.List<string> GetColumnNames();
    }
    /// <summary>
    /// Adds a settable wait-form activator to the Excel options customization contract.
    /// </summary>
    public interface IDashboardExcelCustomizationService : DevExpress.DataAccess.Native.Excel.IExcelOptionsCustomizationService {
        DevExpress.DataAccess.Wizard.Services.IWaitFormActivator CurrentWaitFormActivator { get; set; }
    }
    /// <summary>
    /// Both methods take the same mode, data and options. One builds a report holder, the other
    /// writes the export into the given stream.
    /// </summary>
    public interface IDashboardExporter {
        IReportHolder CreateReportHolder(DevExpress.DashboardCommon.Printing.DashboardExportMode mode, DevExpress.DashboardCommon.Printing.DashboardExportData data, DevExpress.DashboardCommon.Printing.DashboardReportOptions opts);
        void Export(System.IO.Stream stream, DevExpress.DashboardCommon.Printing.DashboardExportMode mode, DevExpress.DashboardCommon.Printing.DashboardExportData data, DevExpress.DashboardCommon.Printing.DashboardReportOptions opts);
    }
    /// <summary>
    /// Customize receives the arguments of an extract fill, and a wait-form activator can be
    /// attached alongside it.
    /// </summary>
    public interface IDashboardExtractCustomizationService {
        DevExpress.DataAccess.Wizard.Services.IWaitFormActivator CurrentWaitFormActivator { get; set; }
        void Customize(BeforeFillExtractEventArgs eventArgs);
    }
    /// <summary>
    /// Edges are given as four coordinates rather than a position and a size. An extent is found by
    /// subtraction: Right 0.75 minus Left 0.25 gives 0.5.
    /// </summary>
    public interface IDashboardFlatLayoutItemInfo {
        double Left { get; }
        double Top { get; }
        double Right { get; }
        double Bottom { get; }
    }
}
