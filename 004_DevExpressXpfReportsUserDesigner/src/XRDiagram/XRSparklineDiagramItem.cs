/*
 * Diagram item for a sparkline control. It builds on SimpleXRControlDiagramItemBase rather than
 * SimpleXRControlDiagramItem and passes false to the base constructor. It sets its own style key
 * and adds one editable property to those the base exposes.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using DevExpress.Mvvm.POCO;
using DevExpress.Mvvm.Native;
using DevExpress.Xpf.Core;
using DevExpress.Xpf.Diagram;
using DevExpress.XtraReports.UI;
using DevExpress.Mvvm.UI.Native;
using System.ComponentModel;
using DevExpress.XtraReports.Parameters;
using DevExpress.XtraReports.Design;
using DevExpress.Data.Design;
using DevExpress.Xpf.Reports.UserDesigner.Native;

namespace DevExpress.Xpf.Reports.UserDesigner.XRDiagram {
	public class XRSparklineDiagramItem : SimpleXRControlDiagramItemBase {
		static XRSparklineDiagramItem() {
			DependencyPropertyRegistrator<XRSparklineDiagramItem>.New().OverrideDefaultStyleKey();
		}
		public XRSparklineDiagramItem() : base(false) { }
		/// <summary>
		/// Hides the base XRObject with a typed view. The cast throws if the wrapped object is not
		/// an XRSparkline.
		/// </summary>
		public new XRSparkline XRObject { get { return (XRSparkline)base.XRObject; } }
		protected override IEnumerable<PropertyDescriptor> GetEditableProperties() {
			// The sparkline view property is appended after every base property, so it comes last
			// in the editable list.
			return base.GetEditableProperties().Concat(XRDiagramItemProperties.SparklineViewProperty.Yield());
		}
		public override System.Windows.Media.ImageSource Icon {
			get {
				return ReportDesignerImageLoader.GetImageSource("ReportExplorer16x16/XRSparkline");
			}
		}
	}
}
