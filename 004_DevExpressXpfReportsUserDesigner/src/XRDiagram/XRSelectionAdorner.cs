/*
 * Selection adorner that keeps all base selection behavior and only registers its own default
 * style key, so it picks up a style keyed to this type.
 */
using DevExpress.Diagram.Core;
using DevExpress.Mvvm.UI.Native;
using DevExpress.Xpf.Diagram;

namespace DevExpress.Xpf.Reports.UserDesigner.XRDiagram {
	public class XRSelectionAdorner : SelectionAdorner {
		static XRSelectionAdorner() {
			DependencyPropertyRegistrator<XRSelectionAdorner>.New()
				.OverrideDefaultStyleKey();
		}
		public XRSelectionAdorner(DefaultSelectionLayerHandler selectionHandler, double? multipleSelectionMargin)
			: base(selectionHandler, multipleSelectionMargin) {
		}
	}
}
