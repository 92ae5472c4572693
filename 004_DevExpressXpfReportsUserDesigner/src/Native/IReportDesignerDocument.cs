/*
 * Document contract: a write-only Preview setter plus closing and closed hooks.
 */
namespace DevExpress.Xpf.Reports.UserDesigner.Native {
    using System.ComponentModel;

    public interface IReportDesignerDocument {
        object Preview { set;}
        void OnClosing(CancelEventArgs e);
        void OnClosed();
    }
}
