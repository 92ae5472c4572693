/*
 * Explorer items holding other items expose them through ChildItems, allowing nested trees.
 */
namespace DevExpress.Xpf.Reports.UserDesigner.ReportExplorer {
    using System.Collections.Generic;

    public interface IReportExplorerContainerItem : IReportExplorerItem {
        IEnumerable<IReportExplorerItem> ChildItems { get; }
    }
}
