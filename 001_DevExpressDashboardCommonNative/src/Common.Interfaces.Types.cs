/*
 * Declares member-less enums, interfaces and classes in the dashboard's Native and Printing
 * namespaces. Each event-argument class derives from EventArgs, so it fits an EventHandler-style
 * event.
 */
using System;
namespace DevExpress.DashboardCommon.Native {
    // Types that the interfaces in Common.Interfaces.cs name. This part uses them only as
    // declarations, so they carry no members.
    public enum SummaryItemTypeEx { }
    public enum FormatConditionAppearanceType { }
    public interface IStyleSettings { }
    public interface IXmlSerializableElement { }
    public interface IDashboardDataSource { }
    public interface IDashboardSqlCustomizationService { }
    public interface IReportHolder { }
    public class Dimension { }
    public class Measure { }
    public class CalculatedField { }
    public class CalculatedFieldCollection { }
    public class ChartLegend { }
    public class ColoringSchemeDefinition { }
    public class ColorRepositoryKey { }
    public class ColorRepository { }
    public class DashboardExtractDataSource { }
    public class DataSourceLoadingResult { }
    /// <summary>
    /// Like the other argument classes here, it adds nothing to EventArgs, so a handler can read
    /// nothing from it but the base members.
    /// </summary>
    public class ChangedEventArgs : EventArgs { }
    public class NameChangingEventArgs : EventArgs { }
    public class DataSourceCalculatedFieldChangedEventArgs : EventArgs { }
    public class DataSourceCalcFieldCollectionChangedEventArgs : EventArgs { }
    public class DataSourceDataLoadedEventArgs : EventArgs { }
    public class FormatRuleCollectionChangedEventArgs : EventArgs { }
    public class ValidateDashboardCustomSqlQueryEventArgs : EventArgs { }
    public class BeforeFillExtractEventArgs : EventArgs { }
}
namespace DevExpress.DashboardCommon.Printing {
    /// <summary>
    /// An enum with no members can still hold any integer value; its default is 0, which names no
    /// member.
    /// </summary>
    public enum DashboardExportMode { }
    public class DashboardExportData { }
    public class DashboardReportOptions { }
}
