/*
 * Declares one method returning a WPF ImageSource pivot grid preview.
 */
namespace DevExpress.Xpf.Reports.UserDesigner.PivotGridDesigner.Native {
    using System.Windows.Media;

    public interface IPivotGridPreviewService {
        ImageSource CreatePreviewImage();
    }
}
