/*
 * Edits custom axis labels with single selection. New items are bare CustomAxisLabel objects, not
 * diagram items.
 */
using DevExpress.Mvvm;
using DevExpress.Mvvm.UI.Native;
using DevExpress.XtraCharts;

namespace DevExpress.Xpf.Reports.UserDesigner.Editors {
	public class CustomAxisLabelCollectionUITypeEditor : SingleSelectionCollectionEditor {
		static CustomAxisLabelCollectionUITypeEditor() {
			DependencyPropertyRegistrator<CustomAxisLabelCollectionUITypeEditor>.New()
				.OverrideDefaultStyleKey();
		}
		public override object CreateItem() {
			// Every new label starts with the same name.
			return new CustomAxisLabel() { Name = "Label" };
		}
	}
}
