/*
 * Lists toolbox menu view modes and an internal interface through which a toolbox control is
 * handed a collection of selected stencils.
 */
using System.Windows;
using DevExpress.Utils;
using DevExpress.Diagram.Core;
using System.Windows.Markup;

namespace DevExpress.Xpf.Diagram {
	public enum ToolboxMenuViewMode { ViewSelector, ViewAndOrderSelector, StencilsSelector, StencilsCompactSelector }
	interface IDiagramToolboxControl { 
		void SetSelectedStencils(StencilCollection selectedStencils);
	}
}
