/*
 * Holds the data for one connector point (its index, owning connector and position) and an items
 * control that wraps each item in a ConnectorPointAdorner.
 */
namespace DevExpress.Xpf.Diagram {
	using System;
	using System.Windows;
	using DevExpress.Mvvm.UI.Native;
	using DevExpress.Diagram.Core.Native;
	using DevExpress.Diagram.Core;
	using System.Windows.Controls;
	using DevExpress.Utils;

	public class ConnectorPointViewModel : ImmutableObject {
		public ConnectorPointViewModel(int index, IDiagramConnector connector, Point position) {
			Index = index;
			Connector = connector;
			Position = position;
		}
		public int Index { get; private set; }
		public IDiagramConnector Connector { get; private set; }
		public Point Position { get; private set; }
	}
	public class ConnectorPointItemsControl : ScaleItemsControl {
		protected override DependencyObject GetContainerForItemOverride() {
			// Each generated container is a ConnectorPointAdorner, which carries the Connector and
			// PointIndex its input factory needs.
			return new ConnectorPointAdorner();
		}
	}
}
