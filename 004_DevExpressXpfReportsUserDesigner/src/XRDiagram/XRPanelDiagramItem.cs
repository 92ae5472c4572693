/*
 * Presents a report panel as a diagram container whose read-only PanelText shows a localized
 * placeholder while it holds no items and is null otherwise, and that text is refreshed whenever
 * the Items collection changes. It rejects table-of-contents items as children and binds its
 * layout properties to the underlying report object during initialization. A nested controller
 * adds a report adorner and routes layout adjustment and layout updates through
 * ReportElementDiagramItemHelper.
 */
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using DevExpress.Utils;
using DevExpress.Xpf.Core.ReportGeneration;
using DevExpress.Xpf.Diagram;
using DevExpress.Xpf.Reports.UserDesigner.XRDiagram;
using DevExpress.XtraReports.UI;
using DevExpress.Diagram.Core;
using DevExpress.Xpf.Reports.UserDesigner.Native;
using DevExpress.Diagram.Core.Native;
using System.Windows;
using DevExpress.Xpf.Reports.UserDesigner.XRDiagram.Layout;
using DevExpress.Xpf.Reports.UserDesigner.Services;
using DevExpress.Xpf.Core;
using DevExpress.XtraReports.Native.Printing;
using System.Windows.Media;
using DevExpress.XtraPrinting.Native;
using DevExpress.Xpf.Reports.UserDesigner.Toolbox;
using DevExpress.XtraReports.Design;
using DevExpress.Mvvm.UI.Native;
namespace DevExpress.Xpf.Reports.UserDesigner.XRDiagram {
	public class XRPanelDiagramItem : XRControlDiagramContainer, IReportElementDiagramItem {
		static readonly DependencyPropertyKey PanelTextPropertyKey;
		public static readonly DependencyProperty PanelTextProperty;
		static XRPanelDiagramItem() {
			var registrator = DependencyPropertyRegistrator<XRPanelDiagramItem>.New();
			// The default value is the localized empty text, so a new panel shows the placeholder
			// before any change to Items triggers UpdateText.
			registrator.RegisterReadOnly(d => d.PanelText, out PanelTextPropertyKey, out PanelTextProperty, EmptyPanelText)
					.OverrideDefaultStyleKey();
		}
		public readonly ReportElementLayoutProperties LayoutProperties;
		public XRPanelDiagramItem()
			: base(false) {
			LayoutProperties = new ReportElementLayoutProperties(this);
			// Registers the instance on this item through SetLayoutProperties; the public field
			// and the IReportElementDiagramItem property both return this same object.
			SetLayoutProperties(this, LayoutProperties);
			Items.CollectionChanged += (s, e) => UpdateText();
		}
		ReportElementLayoutProperties IReportElementDiagramItem.LayoutProperties { get { return LayoutProperties; } }
		static string EmptyPanelText {
			get { return XtraReports.Localization.ReportStringId.XRPanel_EmptyText.GetString(); }
		}
		public string PanelText {
			get { return (string)GetValue(PanelTextProperty); }
			private set { SetValue(PanelTextPropertyKey, value); }
		}
		void UpdateText() {
			// For example, removing the last child gives Count 0 and restores the placeholder,
			// while adding one child gives Count 1 and clears the text to null.
			PanelText = Items.Count == 0 ? EmptyPanelText : null;
		}
		public override ImageSource Icon {
			get { return DXImageHelper.GetImageSource("Images/Toolbox Items/Panel_16x16.png"); }
		}
		protected internal override bool CanAddItem(DiagramItem item) {
			// Every item except a table of contents can be placed in a panel.
			return !(item is XRTableOfContentsDiagramItem);
		}
		protected override XRDiagramItemControllerBase CreateXRItemController() {
			return new XRPanelDiagramItemController(this);
		}
		protected override bool ReverseItemsOrder { get { return true; } }
		protected override void InitializeCore() {
			base.InitializeCore();
			// Binding runs after the base initialization and links the layout properties to
			// XRObject.
			ReportElementLayoutPropertiesBinder.Bind(LayoutProperties, XRObject);
		}
		protected class XRPanelDiagramItemController : XRControlDiagramContainerController {
			public XRPanelDiagramItemController(XRPanelDiagramItem item)
				: base(item) {
			}
			protected XRPanelDiagramItem Item { get { return (XRPanelDiagramItem)base.Item; } }
			protected internal override IEnumerable<IAdorner> CreateAdorners() {
				return base.CreateAdorners().Concat(new IAdorner[] {
					this.Diagram.CreateAdorner(new XRAdorner(Item))
				});
			}
			internal override InteractiveLayout.IAdjustment CreateLayoutAdjustment(InteractiveLayout.Rect_Angle_Sides diagramBounds, InteractiveLayout.IMeasuredDiagram measuredDiagram) {
				return ReportElementDiagramItemHelper.CreateControlAdjustment(Item, diagramBounds, base.CreateLayoutAdjustment(diagramBounds, measuredDiagram));
			}
			protected override void UpdateLayout() {
				// The helper updates the item's control layout first, and then the base layout
				// runs.
				ReportElementDiagramItemHelper.UpdateControlLayout(Item);
				base.UpdateLayout();
			}
		}
	}
}
