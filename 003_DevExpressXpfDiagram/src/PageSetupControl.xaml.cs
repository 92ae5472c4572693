/*
 * Code-behind for the page setup user control; the constructor only loads the control's XAML
 * through InitializeComponent.
 */
namespace DevExpress.Xpf.Diagram {
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Interop;
    using DevExpress.Diagram.Core;
    using DevExpress.Internal;
    using DevExpress.Xpf.Core;
    using DevExpress.Xpf.Editors;
    using DevExpress.Xpf.Editors.Settings;

    public partial class PageSetupControl : UserControl {
        public PageSetupControl() {
            InitializeComponent();
        }
    }
}
