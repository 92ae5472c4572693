/*
 * Decides whether a report stream may be opened in the designer, based on the global report
 * loading restriction level. When restriction is disabled, loading is allowed without inspecting
 * the stream. Otherwise the stream is checked for executable code. Under the strict level, a
 * report with code is refused after an error box is shown. Under user confirmation, the user is
 * asked through the designer's message box service.
 */
using System;
using System.IO;
using DevExpress.Mvvm;
using DevExpress.XtraReports.Configuration;
using DevExpress.XtraReports.Localization;
using DevExpress.XtraReports.Security;
using DevExpress.XtraReports.UI;

namespace DevExpress.Xpf.Reports.UserDesigner.Native {
    class ReportLoadingController : IReportLoadingController {
        readonly IReportDesignerUI designer;

        public ReportLoadingController(IReportDesignerUI designer) {
            if(designer == null)
                throw new ArgumentNullException("designer");
            this.designer = designer;
        }

        public bool CanLoadReport(Stream stream, string reportSource) {
            RestrictionLevel reportLoadRestrictionLevel = Settings.Default.UserDesignerOptions.ReportLoadingRestrictionLevel;
            if(reportLoadRestrictionLevel == RestrictionLevel.Disabled)
                return true;
            bool containsCode;
            // Any exception from code detection counts as code being present, so input that cannot
            // be inspected still falls under the restriction.
            try {
                containsCode = new CodeExecutionDetector().GetExecutionSource(stream, reportSource) != CodeExecutionSource.None;
            } catch {
                containsCode = true;
            }
            if(containsCode && reportLoadRestrictionLevel == RestrictionLevel.Strict) {
                designer.DoWithMessageBoxService(
                    service => service.ShowMessage(ReportStringId.String_CodeLoadLimitedError.GetString(), ReportStringId.String_LoadingErrorCaption.GetString(), MessageButton.OK, MessageIcon.Error)
                    );
                return false;
            }
            // Loading proceeds only on an explicit Yes, and any other answer refuses it.
            if(containsCode && reportLoadRestrictionLevel == RestrictionLevel.UserConfirmation && ShowMaliciousCodeWarning() != MessageResult.Yes)
                return false;
            return true;
        }

        MessageResult ShowMaliciousCodeWarning() {
            // No remains the answer unless the callback assigns the dialog's result, so loading
            // stays refused in that case.
            MessageResult result = MessageResult.No;
            designer.DoWithMessageBoxService(service => result = service.ShowMessage(ReportStringId.String_CodeLoadWarning.GetString(), ReportStringId.String_LoadingErrorCaption.GetString(), MessageButton.YesNo, MessageIcon.Warning));
            return result;
        }
    }
}
