using System;
using DevExpress.Mvvm;
using DevExpress.Utils;
using DevExpress.Xpf.Core;
using DevExpress.Xpf.Reports.UserDesigner.Native;
using DevExpress.XtraReports.UI;

namespace DevExpress.Xpf.Reports.UserDesigner {
    /// <summary>
    /// Provides extension methods for the <see cref="IReportStorage"/> interface.
    /// </summary>
    public static class ReportStorageExtensions {
        /// <summary>
        /// Returns a new instance of the report. If the <see cref="IReportStorage.CreateNew"/> method returns null, this method returns a new instance of the XtraReport class.
        /// </summary>
        /// <param name="storage">An <see cref="IReportStorage"/> implementer.</param>
        /// <returns>An <see cref="XtraReport"/> class descendant.</returns>
        public static XtraReport CreateNewOrDefault(this IReportStorage storage) {
            Guard.ArgumentNotNull(storage, "storage");
            return storage.CreateNew() ?? new XtraReport();
        }

        /// <summary>
        /// Returns a new instance of a subreport. If the <see cref="IReportStorage.CreateNewSubreport"/> method returns null, this method returns a new instance of the XtraReport class.
        /// </summary>
        /// <param name="storage">An <see cref="IReportStorage"/> implementer.</param>
        /// <returns>An <see cref="XtraReport"/> class descendant.</returns>
        public static XtraReport CreateNewSubreportOrDefault(this IReportStorage storage) {
            Guard.ArgumentNotNull(storage, "storage");
            return storage.CreateNewSubreport() ?? new XtraReport();
        }

        /// <summary>
        /// Gets the error message displayed on a design surface. If the <see cref="IReportStorage.GetErrorMessage"/> method returns null, the returned string is built by the <see cref="ExceptionHelper.GetInnerErrorMessage"/> method.
        /// </summary>
        /// <param name="storage">An <see cref="IReportStorage"/> implementer.</param>
        /// <param name="exception">An <see cref="Exception"/> class descendant.</param>
        /// <returns>A string value.</returns>
        public static string GetErrorMessageOrDefault(this IReportStorage storage, Exception exception) {
            Guard.ArgumentNotNull(storage, "storage");
            return storage.GetErrorMessage(exception) ?? ExceptionHelper.GetInnerErrorMessage(exception);
        }

        /// <summary>
        /// Loads a report document by its identifier, or throws an exception if the document isn't loaded.
        /// </summary>
        /// <param name="storage">An <see cref="IReportStorage"/> implementer.</param>
        /// <param name="reportID">A report identifier.</param>
        /// <param name="designerReportSerializer">An <see cref="IReportSerializer"/> object.</param>
        /// <returns>A loaded element.</returns>
        public static XtraReport LoadOrFail(this IReportStorage storage, string reportID, IReportSerializer designerReportSerializer) {
            Guard.ArgumentNotNull(storage, "storage");
            // Storage.Load may return null. It is turned into an exception so that callers such as
            // ResolveSubreports treat a missing report the same way as a failed load.
            XtraReport report = storage.Load(reportID, designerReportSerializer);
            if(report == null)
                throw new InvalidOperationException();
            return report;
        }

        /// <summary>
        /// Loads the subreports of a report document.
        /// </summary>
        /// <param name="storage">An <see cref="IReportStorage"/> implementer.</param>
        /// <param name="report">An <see cref="XtraReport"/> implementer.</param>
        /// <param name="designerReportSerializer">An <see cref="IReportSerializer"/> object.</param>
        /// <param name="onLoadError">An action invoked when a subreport fails to load.</param>
        public static void ResolveSubreports(this IReportStorage storage, XtraReport report, IReportSerializer designerReportSerializer, Action<ReportStorageSubreportLoadFailedEventArgs> onLoadError = null) {
            Guard.ArgumentNotNull(storage, "storage");
            // Subreports with no ReportSourceUrl are left as they are.
            foreach(XRSubreport subreport in report.AllControls<XRSubreport>()) {
                if(!string.IsNullOrEmpty(subreport.ReportSourceUrl)) {
                    // A subreport is reloaded only when it has no source, or when its source came
                    // from a different URL. The comparison is ordinal, so it is case-sensitive.
                    // Subreports that are already resolved are skipped, so calling this again does
                    // not reload them.
                    if(subreport.ReportSource == null || !string.Equals(subreport.ReportSourceUrl, subreport.ReportSource.SourceUrl, StringComparison.Ordinal)) {
                        XtraReport subreportDoc;
                        try {
                            subreportDoc = storage.LoadOrFail(subreport.ReportSourceUrl, designerReportSerializer);
                        } catch(Exception e) {
                            // By default the error is not rethrown and a message is shown.
                            // onLoadError may change either choice or the message text.
                            ReportStorageSubreportLoadFailedEventArgs args = new ReportStorageSubreportLoadFailedEventArgs(e, subreport.ReportSourceUrl) {
                                Rethrow = false,
                                ShowErrorMessage = true,
                                ErrorMessage = storage.GetErrorMessageOrDefault(e)
                            };
                            if(onLoadError != null)
                                onLoadError(args);
                            // This check comes before the message box, so a rethrown error never
                            // shows a message. The bare throw keeps the original stack trace.
                            if(args.Rethrow)
                                throw;
                            if(args.ShowErrorMessage) {
                                // The caller can supply how the message box service is obtained.
                                // If it does not, a new DXMessageBoxService is used.
                                Action<Action<IMessageBoxService>> messageBoxInvoke = args.MessageBoxService ?? (x => x(new DXMessageBoxService()));
                                messageBoxInvoke(x => x.ShowMessage(args.ErrorMessage, "Error", MessageButton.OK, MessageIcon.Error));
                            }
                            // On failure, the subreport gets an empty report in place of its
                            // source.
                            subreportDoc = new XtraReport();
                        }
                        // The URL is stamped even on the empty fallback report. This makes the
                        // check above match next time, so a failed URL is not retried on later
                        // calls.
                        subreportDoc.SourceUrl = subreport.ReportSourceUrl;
                        subreport.ReportSource = subreportDoc;
                    }
                }
            }
        }
    }
}
