using System.IO;
using DevExpress.Utils;
using DevExpress.XtraReports.Serialization;
using DevExpress.XtraReports.UI;

namespace DevExpress.Xpf.Reports.UserDesigner {
    /// <summary>
    /// Provides extension methods for the <see cref="IReportSerializer"/> interface.
    /// </summary>
    public static class ReportSerializerExtensions {
        /// <summary>
        /// Loads a report document from an array of bytes.
        /// </summary>
        /// <param name="serializer">An <see cref="IReportSerializer"/> object.</param>
        /// <param name="data">An array of bytes with report document data.</param>
        /// <returns>An <see cref="XtraReport"/> descendant.</returns>
        public static XtraReport Load(this IReportSerializer serializer, byte[] data) {
            Guard.ArgumentNotNull(serializer, "serializer");
            // A null data array makes the MemoryStream constructor throw. The stream starts at
            // position 0.
            return serializer.Load(new MemoryStream(data));
        }

        /// <summary>
        /// Saves a report document to an array of bytes.
        /// </summary>
        /// <param name="serializer">An <see cref="IReportSerializer"/> object.</param>
        /// <param name="report">An <see cref="XtraReport"/> document to save.</param>
        /// <returns>An array of bytes containing the report document data.</returns>
        public static byte[] Save(this IReportSerializer serializer, XtraReport report) {
            Guard.ArgumentNotNull(serializer, "serializer");
            MemoryStream ms = new MemoryStream();
            serializer.Save(ms, report);
            // ToArray copies everything written to the stream, whatever its current position.
            return ms.ToArray();
        }
    }
}
