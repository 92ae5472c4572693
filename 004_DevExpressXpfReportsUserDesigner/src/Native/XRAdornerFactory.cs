/*
 * Replaces the diagram control's selection adorner with an XRSelectionAdorner, passing through the
 * selection handler and the multiple-selection margin. Other adorners are left to the base
 * factory.
 */
using DevExpress.Diagram.Core;
using DevExpress.Xpf.Diagram;
using DevExpress.Xpf.Reports.UserDesigner.XRDiagram;

namespace DevExpress.Xpf.Reports.UserDesigner.Native {
	class XRAdornerFactory : Diagram.DiagramControl.AdornerFactory {
		readonly DiagramControl diagram;
		public XRAdornerFactory(DiagramControl diagram) : base(diagram) {
			this.diagram = diagram;
		}
		internal override IAdorner<ISelectionAdorner> CreateSelectionAdorner(DefaultSelectionLayerHandler handler, double? multipleSelectionMargin) {
			return 
				diagram.CreateAdornerEx<SelectionAdorner, ISelectionAdorner>(new XRSelectionAdorner(handler, multipleSelectionMargin));
		}
	}
}
