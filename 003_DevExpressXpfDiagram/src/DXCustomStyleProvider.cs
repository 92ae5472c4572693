/*
 * Adapts a caller-supplied function, which picks a WPF Style for a diagram item and an id, to the
 * core style-provider interface by wrapping each returned Style in a DXDiagramItemStyle.
 */
using DevExpress.Diagram.Core;
using DevExpress.Mvvm.Native;
using System;
using System.Windows;

namespace DevExpress.Xpf.Diagram {
	public sealed class DXCustomStyleProvider : ICustomStyleProvider {
		Func<IDiagramItem, object, Style> getStyle;		
		public DXCustomStyleProvider(Func<IDiagramItem, object, Style> getStyle) {
			this.getStyle = getStyle;
		}
		IDiagramItemStyle ICustomStyleProvider.GetStyle(IDiagramItem item, object id) {
			return getStyle(item, id).With(x => new DXDiagramItemStyle(x));
		}
	}
}
