/*
 * Exposes a series' view as a virtual EditableView property of type SeriesViewType, pairing the
 * view with the view type SeriesViewFactory reports for it. Reading wraps the real component's
 * view; writing unwraps the incoming SeriesViewType and stores its View through the base
 * descriptor. The property carries AutoGenerateField false, so the grid does not generate a field
 * for it on its own.
 */
using System;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using DevExpress.Diagram.Core;
using DevExpress.Diagram.Core.Native.ProxyPropertyDescriptor;
using DevExpress.Utils;
using DevExpress.Utils.Design;
using DevExpress.Xpf.Diagram.Core.Native;
using DevExpress.Xpf.Diagram.Native;
using DevExpress.Xpf.Reports.UserDesigner.XRDiagram;
using DevExpress.XtraCharts;
using DevExpress.XtraCharts.Native;

namespace DevExpress.Xpf.Reports.UserDesigner.Native {
	/// <summary>
	/// Provides functionality to get and set a value of the <see cref="DevExpress.XtraCharts.SeriesViewBase"/> property
	/// associated with the specified <see cref="ChartSeriesDiagramItem.XRObject"/>.
	/// </summary>
	public class SeriesViewPropertyDescriptor : ProxyPropertyDescriptorCore<ChartSeriesBaseDiagramItem> {
		public const string EditableViewPropertyName = "EditableView";
		/// <summary>
		/// Assigned from a function over ChartSeriesBaseDiagramItem; delegate contravariance lets
		/// it be stored as one over ChartSeriesDiagramItem.
		/// </summary>
		readonly Func<ChartSeriesDiagramItem, object> getRealComponent;

		public SeriesViewPropertyDescriptor(PropertyDescriptor property, Func<ChartSeriesBaseDiagramItem, object> getRealComponent)
			: base(property, getRealComponent) {
			this.getRealComponent = getRealComponent;
		}
		public override string Name {
			get { return EditableViewPropertyName; }
		}
		public override Type PropertyType {
			get { return typeof(SeriesViewType); }
		}
		/// <summary>
		/// The view carried by the incoming value replaces the series' view.
		/// </summary>
		public override void SetValue(object component, object value) {
			ChartSeriesBaseDiagramItem diagramItem = (ChartSeriesBaseDiagramItem)component;
			// A value that is not a SeriesViewType fails the cast; a null value fails when View is
			// read.
			base.SetValue(diagramItem, ((SeriesViewType)value).View);
		}
		public override object GetValue(object component) {
			// Reads through baseDescriptor against the real component, then builds a new
			// SeriesViewType on every call.
			object value = baseDescriptor.GetValue(GetRealComponent(component));
			return new SeriesViewType((SeriesViewBase)value, SeriesViewFactory.GetViewType((SeriesViewBase)value));
		}
		public override AttributeCollection Attributes {
			get {
				return GetAttributes();
			}
		}
		protected AttributeCollection GetAttributes() {
			// FromExisting returns base.Attributes with this DisplayAttribute added, replacing any
			// existing attribute of the same type.
			return AttributeCollection.FromExisting(base.Attributes,
				new DisplayAttribute() {
					AutoGenerateField = false
				});
		}
	}

	/// <summary>
	/// Serves as a helper class for the <see cref="SeriesViewPropertyDescriptor"/> component.
	/// </summary>
	public class SeriesViewType : ImmutableObject {
		readonly SeriesViewBase view;
		readonly ViewType viewType;

		public SeriesViewType(SeriesViewBase view, ViewType viewType) {
			this.view = view;
			this.viewType = viewType;
		}
		public SeriesViewBase View {
			get { return view; }
		}
		public ViewType ViewType {
			get { return viewType; }
		}
		/// <summary>
		/// The grid shows the view type's string ID, not the view object.
		/// </summary>
		public override string ToString() {
			return SeriesViewFactory.GetStringID(ViewType);
		}
	}
}
