/*
 * Declares two adorner controls, one for gluing to an item and one for gluing to a point, with no
 * members of their own.
 */
namespace DevExpress.Xpf.Diagram {
	using System.Windows;
	using DevExpress.Mvvm.UI.Native;
	using System.Windows.Controls;
	using DevExpress.Diagram.Core;

	public class GlueToItemAdorner : Control<GlueToItemAdorner> {
	}
	public class GlueToPointAdorner : Control<GlueToPointAdorner> {
	}
}
