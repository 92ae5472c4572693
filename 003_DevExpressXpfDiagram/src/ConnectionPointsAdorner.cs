/*
 * Turns a set of connection point positions into a read-only array of indexed view models that the
 * control's template can bind to. The diagram core supplies the positions through the adorner
 * interface's Update.
 */
namespace DevExpress.Xpf.Diagram {
	using System;
	using System.Linq;
	using System.Windows;
	using DevExpress.Diagram.Core;
	using DevExpress.Diagram.Core.Native;
	using DevExpress.Mvvm.UI.Native;
	using DevExpress.Utils;

	public class ConnectionPointViewModel : ImmutableObject {
		public ConnectionPointViewModel(Point position, int index) {
			Index = index;
			Position = position;
		}
		public int Index { get; private set; }
		public Point Position { get; private set; }
	}
	public class ConnectionPointsAdorner : Control<ConnectionPointsAdorner>, IConnectionPointsAdorner {
		public static readonly DependencyProperty PointsProperty;
		private static readonly DependencyPropertyKey PointsPropertyKey;
		static ConnectionPointsAdorner() {
			var dPropertyRegistrator = DependencyPropertyRegistrator<ConnectionPointsAdorner>.New();
			// Registered read-only with a null default, so Points stays null until the first
			// Update, and only the private setter can write it.
			dPropertyRegistrator.RegisterReadOnly(x => x.Points, out PointsPropertyKey, out PointsProperty, (ConnectionPointViewModel[])null);
		}
		void IConnectionPointsAdorner.Update(Point[] points) {
			// Each point's place in the incoming array becomes its Index, so points[2] yields a
			// view model with Index 2. The whole array is replaced on every call.
			Points = points.Select((x, i) => new ConnectionPointViewModel(x, i)).ToArray();
		}
		public ConnectionPointViewModel[] Points {
			get { return (ConnectionPointViewModel[])GetValue(PointsProperty); }
			private set { SetValue(PointsPropertyKey, value); }
		}
	}
}
