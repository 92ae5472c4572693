/*
 * Pointer tool for the report designer diagram that keeps the XRDiagramControl it belongs to and
 * exposes it, along with itself as the tool, through the Toolbox.IXRTool interface.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;
using DevExpress.Diagram.Core;
using DevExpress.Utils;
using DevExpress.Xpf.Core.ReportGeneration;
using DevExpress.Xpf.Reports.UserDesigner.Native;
using DevExpress.XtraReports.UI;
using DevExpress.Xpf.Core;
namespace DevExpress.Xpf.Reports.UserDesigner.XRDiagram {
	public class XRPoinerTool : PointerTool, Toolbox.IXRTool {
		readonly XRDiagramControl diagram;
		public XRPoinerTool(XRDiagramControl diagram) {
			// A null diagram is rejected at construction.
			Guard.ArgumentNotNull(diagram, "diagram");
			this.diagram = diagram;
		}
		XRDiagramControl Toolbox.IXRTool.Diagram { get { return diagram; } }
		DiagramTool Toolbox.IXRTool.Tool { get { return this; } }
	}
}
