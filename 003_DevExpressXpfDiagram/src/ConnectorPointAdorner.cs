/*
 * A control bound to one connector and one of its point indexes. When input starts on it, it
 * supplies an input element that drags that middle point.
 */
namespace DevExpress.Xpf.Diagram {
	using System;
	using System.Windows;
	using DevExpress.Diagram.Core;
	using DevExpress.Diagram.Core.Native;
	using DevExpress.Mvvm.UI.Native;

	public class ConnectorPointAdorner : Control<ConnectorPointAdorner> {
		public static readonly DependencyProperty PointIndexProperty;
		public static readonly DependencyProperty ConnectorProperty;
		static ConnectorPointAdorner() {
			var dPropertyRegistrator = DependencyPropertyRegistrator<ConnectorPointAdorner>.New();
			// The default of -1 means no point is assigned until a binding or an item container
			// sets PointIndex.
			dPropertyRegistrator.Register(x => x.PointIndex, out PointIndexProperty, -1);
			dPropertyRegistrator.Register(x => x.Connector, out ConnectorProperty, (IDiagramConnector)null);
		}
		public int PointIndex {
			get { return (int)GetValue(PointIndexProperty); }
			set { SetValue(PointIndexProperty, value); }
		}
		public IDiagramConnector Connector {
			get { return (IDiagramConnector)GetValue(ConnectorProperty); }
			set { SetValue(ConnectorProperty, value); }
		}
		public ConnectorPointAdorner() {
			// The factory is a lambda, so Connector and PointIndex are read when input starts, not
			// at construction. Right-angle connectors get null instead of a move element.
			DiagramInput.SetInputElementFactory(this, () => Connector.Type == ConnectorType.RightAngle ? null : MoveConnectorPointInputElement.CreateMoveMiddlePointElement(Connector, PointIndex));
		}
	}
}
