/*
 * A page background control holding the diagram it was constructed with; the shown code never
 * reassigns it.
 */
namespace DevExpress.Xpf.Diagram {
	using DevExpress.Mvvm.UI.Native;

	public class PageBackgroundControl : Control<PageBackgroundControl> {
		public DiagramControl Diagram { get; private set; }
		public PageBackgroundControl(DiagramControl diagram) {
			Diagram = diagram;
		}
	}
}
