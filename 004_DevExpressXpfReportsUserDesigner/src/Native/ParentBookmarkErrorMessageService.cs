/*
 * A behavior for a TextEdit that edits the selected report control's bookmark parent. It handles
 * every EditValueChanging event of the editor and lets through only a value equal to the control's
 * current BookmarkParent. Any other value shows a localized circular-reference error through the
 * designer's message box service and cancels the edit. The Diagram property must be bound before
 * the editor changes, because the handler reads both the diagram's primary selection and its
 * designer.
 */
using System.Text;
using System.Windows;
using DevExpress.Mvvm;
using DevExpress.Mvvm.Native;
using DevExpress.Mvvm.UI.Interactivity;
using DevExpress.Mvvm.UI.Native;
using DevExpress.Utils;
using DevExpress.Xpf.Editors;
using DevExpress.Xpf.Reports.UserDesigner.XRDiagram;
using DevExpress.XtraCharts;
using DevExpress.XtraCharts.Design;
using DevExpress.XtraGauges.Core.Base;
using DevExpress.XtraPrinting.Shape;
using DevExpress.XtraPrinting.Shape.Native;
using DevExpress.XtraReports.Design;
using DevExpress.XtraReports.Localization;
using DevExpress.XtraReports.UI;
using DevExpress.XtraReports.Wizards;
using DevExpress.XtraReports.Wizards3.Base;
using DevExpress.Data.Design;
namespace DevExpress.Xpf.Reports.UserDesigner.Native {
	public class ParentBookmarkErrorMessageService : Behavior<TextEdit> {
		public static readonly DependencyProperty DiagramProperty;
		static ParentBookmarkErrorMessageService() {
			DependencyPropertyRegistrator<ParentBookmarkErrorMessageService>.New()
				.Register(d => d.Diagram, out DiagramProperty, default(XRDiagramControl));
		}
		public XRDiagramControl Diagram {
			get { return (XRDiagramControl) GetValue(DiagramProperty); }
			set { SetValue(DiagramProperty, value); }
		}
		protected override void OnAttached() {
			base.OnAttached();
			AssociatedObject.EditValueChanging += OnEditValueChanging;
		}
		protected override void OnDetaching() {
			base.OnDetaching();
			AssociatedObject.EditValueChanging -= OnEditValueChanging;
		}
		void OnEditValueChanging(object sender, EditValueChangingEventArgs e) {
			e.Handled = true;
			// The primary selection must be an XRControlDiagramItem, or this cast throws. The !=
			// below compares references, so an equal but distinct object counts as a change. If no
			// designer is found for the diagram, no message appears and the edit is not cancelled.
			XRControlDiagramItem item = (XRControlDiagramItem) Diagram.PrimarySelection;
			if(e.NewValue != item.XRObject.BookmarkParent) {
				IReportDesignerUI designer = ReportDesigner.GetDesigner(Diagram);
				if (designer != null)
				{
					designer.DoWithMessageBoxService(dialog => dialog.ShowMessage(ReportStringId.Msg_CircularReference.GetString(), ReportStringId.CaptionError.GetString(), MessageButton.OK, MessageIcon.Error));
					e.IsCancel = true;
				}
			}
		}
	}
}
