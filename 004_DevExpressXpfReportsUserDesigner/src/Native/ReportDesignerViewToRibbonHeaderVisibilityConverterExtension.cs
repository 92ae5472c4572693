/*
 * Wraps ReportDesignerViewToRibbonHeaderVisibilityConverter in a MarkupExtension subclass so that
 * XAML markup can create it.
 */
using System.Windows;
using DevExpress.Xpf.Reports.UserDesigner.ControlCollections;
namespace DevExpress.Xpf.Reports.UserDesigner.Native
{
    public class ReportDesignerViewToRibbonHeaderVisibilityConverterExtension : MarkupExtension<ReportDesignerViewToRibbonHeaderVisibilityConverter>
    {
    }
}
