/*
 * Holds the report, report storage and custom SQL flag that a report wizard binds to. Each setter
 * goes through SetProperty, which stores the value and raises change notification for the property
 * named in the lambda.
 */
using DevExpress.Mvvm;
using DevExpress.XtraReports.UI;

namespace DevExpress.Xpf.Reports.UserDesigner.Native {
    public class ReportWizardViewModel : BindableBase {
        XtraReport report;
        bool enableCustomSql;
        IReportStorage reportStorage;

        public XtraReport Report {
            get { return report; }
            set { SetProperty(ref report, value, () => Report); }
        }

        public IReportStorage ReportStorage {
            get { return reportStorage; }
            set { SetProperty(ref reportStorage, value, () => ReportStorage); }
        }

        public bool EnableCustomSql {
            get { return enableCustomSql; }
            set { SetProperty(ref enableCustomSql, value, () => EnableCustomSql); }
        }
    }
}
