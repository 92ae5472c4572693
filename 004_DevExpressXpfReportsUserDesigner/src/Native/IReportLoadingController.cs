/*
 * Declares one check of whether a stream and source string can load.
 */
namespace DevExpress.Xpf.Reports.UserDesigner.Native {
    using System.IO;

    public interface IReportLoadingController {
        bool CanLoadReport(Stream stream, string reportSource);
    }
}
