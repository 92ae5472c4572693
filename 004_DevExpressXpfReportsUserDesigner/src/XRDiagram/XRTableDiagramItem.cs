/*
 * Presents a report table as a diagram list item whose layout properties are bound to its XRTable.
 * A newly created table gets one row of three cells if it has none, and every row and cell weight
 * is then reset to 1. After each change to the component collection, the table's rows are
 * rearranged. Its controller adds a report adorner and a topmost table-selection adorner and wraps
 * layout adjustment and updates with ReportElementDiagramItemHelper. It allows copying only when
 * the table and all nested items pass a recursive check in which cells themselves are exempt.
 */
using System.Collections.Generic;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Media;
using DevExpress.Diagram.Core;
using DevExpress.Diagram.Core.Native;
using DevExpress.Internal;
using DevExpress.Mvvm.UI.Native;
using DevExpress.Utils;
using DevExpress.Xpf.Core;
using DevExpress.Xpf.Core.ReportGeneration;
using DevExpress.Xpf.Reports.UserDesigner.Native;
using DevExpress.Xpf.Reports.UserDesigner.XRDiagram.Layout;
using DevExpress.XtraReports.Native;
using DevExpress.XtraReports.UI;
namespace DevExpress.Xpf.Reports.UserDesigner.XRDiagram {
	public class XRTableDiagramItem : XRDiagramList, IReportElementDiagramItem {
		static XRTableDiagramItem() {
			DependencyPropertyRegistrator<XRTableDiagramItem>.New().OverrideDefaultStyleKey();
		}
		public readonly ReportElementLayoutProperties LayoutProperties;
		public XRTableDiagramItem() {
			LayoutProperties = new ReportElementLayoutProperties(this);
			SetLayoutProperties(this, LayoutProperties);
		}
		ReportElementLayoutProperties IReportElementDiagramItem.LayoutProperties { get { return LayoutProperties; } }
		protected override XRDiagramItemControllerBase CreateXRItemController() {
			return new XRTableDiagramItemController(this);
		}
		public override ImageSource Icon {
			get { return DXImageHelper.GetImageSource("Images/Toolbox Items/Table_16x16.png"); }
		}
		protected override IEnumerable<PropertyDescriptor> GetEditableProperties() {
			// Adds editable entries for location, size and both anchors, each tied by name to the
			// matching XRControl property (LocationFloat, SizeF, AnchorVertical,
			// AnchorHorizontal).
			return base.GetEditableProperties()
				.InjectProperty(XRDiagramItemProperties.ControlLocationFProperty, ExpressionHelper.GetPropertyName((XRControl x) => x.LocationFloat))
				.InjectProperty(XRDiagramItemProperties.ControlSizeFProperty, ExpressionHelper.GetPropertyName((XRControl x) => x.SizeF))
				.InjectProperty(XRDiagramItemProperties.AnchorVerticalProperty, ExpressionHelper.GetPropertyName((XRControl x) => x.AnchorVertical))
				.InjectProperty(XRDiagramItemProperties.AnchorHorizontalProperty, ExpressionHelper.GetPropertyName((XRControl x) => x.AnchorHorizontal));
		}
		public new XRTable XRObject { get { return (XRTable)base.XRObject; } }
		protected override void InitializeCore() {
			base.InitializeCore();
			ReportElementLayoutPropertiesBinder.Bind(LayoutProperties, XRObject);
		}
		protected override void OnComponentsCollectionChanged(NotifyCollectionChangedEventArgs e) {
			base.OnComponentsCollectionChanged(e);
			// Runs after the base handling, so the rows are arranged once the collection change
			// has been processed.
			TableHelper.ArrangeRows(XRObject);
		}
		protected override bool ReverseItemsOrder { get { return false; } }
		protected override void InitializeNewXRControl() {
			base.InitializeNewXRControl();
			// Only an empty table is filled; a table that already has rows keeps them.
			if (XRObject.Rows.Count == 0) {
				var row = new XRTableRow();
				Report.Factory.MarkAsNew(row);
				XRObject.Rows.Add(row);
				AddNewCell(row);
				AddNewCell(row);
				AddNewCell(row);
			}
			// Applies to all rows, not only the ones just created; for example, a new table ends
			// with one row of weight 1 holding three cells of weight 1 each.
			foreach (XRTableRow row in this.XRObject) {
				row.Weight = 1;
				foreach (XRTableCell cell in row.Cells)
					cell.Weight = 1;
			}
		}
		void AddNewCell(XRTableRow row) {
			XRTableCell cell = new XRTableCell();
			Report.Factory.MarkAsNew(cell);
			row.Controls.Add(cell);
		}
		protected internal class TableDiagramItemInputElement : ContainerItemInputElement {
			readonly XRTableDiagramItem item;
			public TableDiagramItemInputElement(XRTableDiagramItem item, ItemInputElementKind kind)
				: base(item, kind) {
				this.item = item;
			}
		}
		protected class XRTableDiagramItemController : XRDiagramListController {
			public XRTableDiagramItemController(XRTableDiagramItem item)
			: base(item) {
			}
			protected XRTableDiagramItem Item { get { return (XRTableDiagramItem)base.Item; } }
			protected internal override IEnumerable<IAdorner> CreateAdorners() {
				var adorners = base.CreateAdorners()
					.Concat(new IAdorner[] {
						this.Diagram.CreateAdorner(new XRAdorner(Item)),
					});
				// The selection adorner is appended last and marked topmost.
				adorners = adorners.Concat(Diagram.CreateAdorner(new TableSelectionAdorner(Item)).MakeTopmostEx().Yield());
				return adorners;
			}
			internal override InteractiveLayout.IAdjustment CreateLayoutAdjustment(InteractiveLayout.Rect_Angle_Sides diagramBounds, InteractiveLayout.IMeasuredDiagram measuredDiagram) {
				return ReportElementDiagramItemHelper.CreateControlAdjustment(Item, diagramBounds, base.CreateLayoutAdjustment(diagramBounds, measuredDiagram));
			}
			protected override void UpdateLayout() {
				ReportElementDiagramItemHelper.UpdateControlLayout(Item);
				base.UpdateLayout();
			}
			internal override bool CanCopyCore() {
				return CanCopyTableItem(Item);
			}
			bool CanCopyTableItem(IDiagramItem diagramItem) {
				// A cell passes regardless of its own CanCopy, but only if every nested item
				// passes, whereas any other item must also be copyable itself. For example, a row
				// containing a cell whose CanCopy is false still passes when everything inside
				// that cell passes.
				if (diagramItem is XRTableCellDiagramItem) {
					return diagramItem.NestedItems.All(x => CanCopyTableItem(x));
				} else {
					return diagramItem.CanCopy && diagramItem.NestedItems.All(x => CanCopyTableItem(x));
				}
			}
		}
	}
}
