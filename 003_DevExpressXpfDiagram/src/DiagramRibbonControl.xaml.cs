/*
 * Code-behind for a ribbon control. The constructor calls InitializeComponent, which loads the
 * companion XAML that defines the ribbon's groups and items.
 */
using System.Windows;
using System.Windows.Controls;

using DevExpress.Xpf.Ribbon;
using DevExpress.Diagram.Core.Native;
using DevExpress.Diagram.Core;
using DevExpress.Diagram.Core.Commands;
using DevExpress.Diagram.Core.Themes;

using DevExpress.Xpf.Diagram.Native;
using DevExpress.Xpf.Diagram.Themes;

namespace DevExpress.Xpf.Diagram {
	public partial class DiagramRibbonControl : RibbonControl {
		public DiagramRibbonControl() {
			InitializeComponent();
		}
	}
}
