using System.Windows.Forms;
namespace DevExpress.DashboardWin.Native {
    /// <summary>
    /// Base of the dashboard's user controls.
    /// </summary>
    public class DashboardUserControl : UserControl {
    }
}
