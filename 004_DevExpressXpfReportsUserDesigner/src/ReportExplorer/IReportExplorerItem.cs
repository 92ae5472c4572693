/*
 * Declares an explorer entry's icon, control name, type text, binding flag and deletion.
 */
namespace DevExpress.Xpf.Reports.UserDesigner.ReportExplorer {
    using System.Windows.Media;

    public interface IReportExplorerItem {
        ImageSource Icon { get; }
        string ControlName { get; }
        string TypeString { get; }
        bool HasDataBindings { get; }
        void Delete();
    }
}
