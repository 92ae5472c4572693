/*
 * Declares the view side of the report designer: attaching a designer, showing the window over an
 * owner element, and opening, destroying and activating documents, where opening reports back
 * through a callback.
 */
using System.Windows;
using DevExpress.Xpf.Core;
using DevExpress.Xpf.Reports.UserDesigner.Native;

namespace DevExpress.Xpf.Reports.UserDesigner.Native {
    public interface IReportDesignerView {
        void AttachReportDesigner(ReportDesigner designer);
        void ShowWindow(FrameworkElement owner);
        void OpenDocument(ReportDesignerDocument document, System.Action<ReportDesignerDocument> onDocumentOpened);
        void DestroyDocument(ReportDesignerDocument document);
        void ActivateDocument(ReportDesignerDocument document);
    }
}
