/*
 * Implements a WPF control that keeps a field-list selection and a diagram selection in step. The
 * control holds a report, a set of field-list nodes and two selection values, all as dependency
 * properties registered once in the static constructor. When a node that stands for a parameter or
 * a calculated field is selected, the control finds the matching item on the node's owning diagram
 * and makes it the only diagram selection. When a diagram item that is neither a parameter nor a
 * calculated field is selected, the field-list selection is cleared.
 */
namespace DevExpress.Xpf.Reports.UserDesigner.FieldList {
	using System;
	using System.Collections.Generic;
	using System.Linq;
	using System.Runtime.CompilerServices;
	using System.Windows;
	using System.Windows.Controls;
	using DevExpress.Diagram.Core;
	using DevExpress.Mvvm.UI;
	using DevExpress.Mvvm.UI.Native;
	using DevExpress.Xpf.Diagram;
	using DevExpress.Xpf.Reports.UserDesigner.FieldList.Native;
	using DevExpress.Xpf.Reports.UserDesigner.XRDiagram;
	using DevExpress.XtraReports.Native.Parameters;
	using DevExpress.XtraReports.Parameters;
	using DevExpress.XtraReports.UI;

	public class ReportDesignerFieldListControl : Control {
		public static readonly DependencyProperty ReportProperty;

		public static readonly DependencyProperty SelectedItemProperty;
		public static readonly DependencyProperty SelectedDiagramItemProperty;

		public static readonly DependencyProperty NodesProperty;

		static ReportDesignerFieldListControl() {
			// Change callbacks are attached only to the two selection properties, so setting
			// Report or Nodes runs no extra logic.
			DependencyPropertyRegistrator<ReportDesignerFieldListControl>.New()
				.Register(d => d.Report, out ReportProperty)
				.Register(d => d.SelectedItem, out SelectedItemProperty, d => d.OnSelectedItemChanged())
				.Register(d => d.SelectedDiagramItem, out SelectedDiagramItemProperty, d => d.OnSelectedDiagramItemChanged())
				.Register(d => d.Nodes, out NodesProperty)
				.OverrideDefaultStyleKey();
		}

		public XtraReport Report {
			get { return (XtraReport)GetValue(ReportProperty); }
			set { SetValue(ReportProperty, value); }
		}

		public FieldListNodeBase SelectedItem {
			get { return (FieldListNodeBase)GetValue(SelectedItemProperty); }
			set { SetValue(SelectedItemProperty, value); }
		}

		void OnSelectedItemChanged() {
			if(SelectedItem == null)
				return;
#pragma warning disable 0612, 0436
			// Owner is cast directly, so the selected node must belong to an XRDiagramControl.
			XRDiagramControl diagram = (XRDiagramControl)SelectedItem.Owner;
#pragma warning restore 0612, 0436
			DiagramItem item = null;
			var parametersDataSource = SelectedItem.BindingData != null ? SelectedItem.BindingData.Source as ParametersDataSource : null;
			// The parameter branch needs a ParametersDataSource source and a non-empty Member,
			// which is used as the parameter's name.
			if(SelectedItem.BindingData != null && parametersDataSource != null && !string.IsNullOrEmpty(SelectedItem.BindingData.Member)) {
				item = diagram.ItemFactory(ParameterHelper.GetByName(parametersDataSource.Parameters, SelectedItem.BindingData.Member));
			} else if(FieldListHelper.IsCalculatedFieldNode(SelectedItem)) {
				// The calculated field's name is the last dot-separated segment of DataMember, so
				// "Orders.Total" looks up "Total".
				int index = Report.CalculatedFields.FindIndex(x => x.Name == SelectedItem.DataMember.Split('.').Last());
				item = diagram.ItemFactory(Report.CalculatedFields[index]);
			}
			// Nodes that match neither branch leave the diagram selection unchanged.
			if(item != null)
				diagram.SelectItem(item, ModifySelectionMode.ReplaceSelection);
		}
		public DiagramItem SelectedDiagramItem {
			get { return (DiagramItem)GetValue(SelectedDiagramItemProperty); }
			set { SetValue(SelectedDiagramItemProperty, value); }
		}

		void OnSelectedDiagramItemChanged() {
			if(SelectedDiagramItem == null)
				return;
			// Setting SelectedItem to null re-enters OnSelectedItemChanged, which returns at once
			// on null.
			if(!IsFieldListItem(SelectedDiagramItem))
				SelectedItem = null;
		}
		public IEnumerable<FieldListNodeBase> Nodes {
			get { return (IEnumerable<FieldListNodeBase>)GetValue(NodesProperty); }
			set { SetValue(NodesProperty, value); }
		}

		bool IsFieldListItem(DiagramItem item) {
			// The test looks at the report object behind the diagram item's model, not at the
			// diagram item itself.
			object component = XRModelBase.GetXRModel(item).XRObject;
			return (component is DevExpress.XtraReports.Parameters.Parameter || component is CalculatedField);
		}
	}
}
