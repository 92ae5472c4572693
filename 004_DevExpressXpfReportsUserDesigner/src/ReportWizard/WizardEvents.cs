/*
 * Declares the handler delegate signature for report wizard completion events.
 */
namespace DevExpress.Xpf.Reports.UserDesigner.ReportWizard {
    public delegate void ReportWizardCompletedEventHandler(object sender, ReportWizardCompletedEventArgs e);
}
