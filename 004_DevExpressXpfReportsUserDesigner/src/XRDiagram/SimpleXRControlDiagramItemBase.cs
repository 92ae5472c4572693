/*
 * An abstract diagram-item base for report controls that keeps a layout-properties object in step
 * with the underlying report object. The constructor creates that object and attaches it to the
 * item. InitializeCore binds it to XRObject once base initialization has run.
 * GetEditableProperties adds location, size and both anchor settings to the editable properties. A
 * nested controller routes layout adjustment and layout updates through
 * ReportElementDiagramItemHelper around the base behaviour.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows;
using System.Windows.Media.Animation;
using System.Windows.Threading;
using DevExpress.Diagram.Core;
using DevExpress.Diagram.Core.InteractiveLayout;
using DevExpress.Internal;
using DevExpress.Printing;
using DevExpress.Xpf.Printing;
using DevExpress.Xpf.Reports.UserDesigner.XRDiagram.Layout;
using DevExpress.Xpf.Reports.UserDesigner.XtraBarsMigration;
using DevExpress.XtraPrinting;
using DevExpress.XtraReports.Design;
using DevExpress.XtraReports.Localization;
using DevExpress.XtraReports.UI;
using DevExpress.Xpf.Diagram;
using DevExpress.Xpf.Reports.UserDesigner.Native;
using DevExpress.XtraReports.UserDesigner;
using DevExpress.Xpf.Data;
using DevExpress.XtraReports.Design.Commands;
using DevExpress.XtraReports.UserDesigner.Native;
using DevExpress.XtraReports.Design.Serialization.Tools;
using System.Drawing.Design;

namespace DevExpress.Xpf.Reports.UserDesigner.XRDiagram {
	public abstract class SimpleXRControlDiagramItemBase : XRControlDiagramItem, IReportElementDiagramItem {
		/// <summary>
		/// Created once per item in the constructor and never replaced. The same instance is
		/// exposed through the IReportElementDiagramItem implementation below.
		/// </summary>
		public readonly ReportElementLayoutProperties LayoutProperties;
		public SimpleXRControlDiagramItemBase(bool supportInplaceEditing)
			: base(supportInplaceEditing) {
			LayoutProperties = new ReportElementLayoutProperties(this);
			XRDiagramItemBase.SetLayoutProperties(this, LayoutProperties);
		}
		protected override IEnumerable<PropertyDescriptor> GetEditableProperties() {
			// Each InjectProperty pairs a diagram dependency property with an XRControl property
			// name. The names come from lambda expressions rather than string literals, so they
			// follow the member they point to.
			return base.GetEditableProperties().
				InjectProperty(XRDiagramItemProperties.ControlLocationFProperty, ExpressionHelper.GetPropertyName<XRControl, PointF>(x => x.LocationFloat)).
				InjectProperty(XRDiagramItemProperties.ControlSizeFProperty, ExpressionHelper.GetPropertyName<XRControl, SizeF>(x => x.SizeF)).
				InjectProperty(XRDiagramItemProperties.AnchorVerticalProperty, ExpressionHelper.GetPropertyName<XRControl, VerticalAnchorStyles>(x => x.AnchorVertical)).
				InjectProperty(XRDiagramItemProperties.AnchorHorizontalProperty, ExpressionHelper.GetPropertyName<XRControl, HorizontalAnchorStyles>(x => x.AnchorHorizontal));
		}
		ReportElementLayoutProperties IReportElementDiagramItem.LayoutProperties { get { return LayoutProperties; } }
		protected override XRDiagramItemControllerBase CreateXRItemController() {
			return new XRControlDiagramItemController(this);
		}
		protected override void InitializeCore() {
			base.InitializeCore();
			// The binding runs only after base.InitializeCore returns, so it sees whatever
			// XRObject the base set up.
			ReportElementLayoutPropertiesBinder.Bind(LayoutProperties, XRObject);
		}
		protected class XRControlDiagramItemController : XRDiagramItemController {
			public XRControlDiagramItemController(SimpleXRControlDiagramItemBase item) : base(item) { }
			/// <summary>
			/// This re-exposes the base Item under the derived type, so helper calls below receive
			/// a SimpleXRControlDiagramItemBase.
			/// </summary>
			protected new SimpleXRControlDiagramItemBase Item { get { return (SimpleXRControlDiagramItemBase)(object)base.Item; } }
			internal override IAdjustment CreateLayoutAdjustment(Rect_Angle_Sides diagramBounds, IMeasuredDiagram measuredDiagram) {
				// The base adjustment is computed first and passed in, so the helper can build on
				// it rather than replace it.
				return ReportElementDiagramItemHelper.CreateControlAdjustment(
				   Item, diagramBounds, base.CreateLayoutAdjustment(diagramBounds, measuredDiagram));
			}
			protected override void UpdateLayout() {
				// The control's own layout is updated before the base update runs.
				ReportElementDiagramItemHelper.UpdateControlLayout(Item);
				base.UpdateLayout();
			}
		}
	}
	/// <summary>
	/// This adds no members and passes the in-place editing flag straight through to the base
	/// constructor.
	/// </summary>
	public abstract class SimpleXRControlDiagramItem : SimpleXRControlDiagramItemBase {
		public SimpleXRControlDiagramItem(bool supportInplaceEditing) : base(supportInplaceEditing) { }
	}
}
