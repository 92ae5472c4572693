/*
 * Exposes a sparkline control's view as a virtual EditableSparklineView property. Its editor comes
 * from a themed template key, and it is hidden from automatic field generation. A write calls
 * Assign on the new view with the current view before storing it. Equality and hashing include
 * Name, so this descriptor is told apart from other descriptors over the same property.
 */
using DevExpress.Diagram.Core;
using DevExpress.Diagram.Core.Native.ProxyPropertyDescriptor;
using DevExpress.Mvvm.DataAnnotations;
using DevExpress.Sparkline;
using DevExpress.Xpf.Diagram.Core.Native;
using DevExpress.Xpf.Reports.UserDesigner.Themes;
using DevExpress.Xpf.Reports.UserDesigner.XRDiagram;
using System;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;

namespace DevExpress.Xpf.Reports.UserDesigner.Native {
	/// <summary>
	/// Provides functionality to get and set a value of the <see cref="SparklineViewBase"/> property
	/// associated with the specified <see cref="XRSparklineDiagramItem.XRObject"/>.
	/// </summary>
	public class SparklineViewPropertyDescriptor : ProxyPropertyDescriptorCore<XRSparklineDiagramItem> {
		public override string Name {
			get { return "EditableSparklineView"; }
		}
		public override Type PropertyType {
			get { return typeof(SparklineViewBase); }
		}
		/// <summary>
		/// A new converter on each read. It derives from ExpandableObjectConverter but reports no
		/// sub-properties, so the grid does not expand the view.
		/// </summary>
		public override TypeConverter Converter {
			get { return new ConverterWrapper(); }
		}
		public override void SetValue(object component, object value) {
			SparklineViewBase oldView = (SparklineViewBase)base.GetValue(component);
			SparklineViewBase newView = (SparklineViewBase)value;
			// A null value throws here, before anything is stored.
			newView.Assign(oldView);
			base.SetValue(component, newView);
		}
		public override object GetValue(object component) {
			return base.GetValue(component);
		}
		public override AttributeCollection Attributes {
			get {
				return GetAttributes();
			}
		}
		protected AttributeCollection GetAttributes() {
			return AttributeCollection.FromExisting(base.Attributes,
				new PropertyGridEditorAttribute() {
					TemplateKey = new PropertyGridEditorThemeKeyExtension("DevExpress_Xpf_Reports_UserDesigner_PropertyGrid_PropertyDefinitions_SparklineViewData_PropertyGridEditor")
				},
				new DisplayAttribute() {
					AutoGenerateField = false
				});
		}
		/// <summary>
		/// Name is mixed into the hash to agree with Equals, which also compares Name.
		/// </summary>
		public override int GetHashCode() {
			return base.GetHashCode() ^ Name.GetHashCode();
		}
		public override bool Equals(object obj) {
			SparklineViewPropertyDescriptor descriptor = obj as SparklineViewPropertyDescriptor;
			return descriptor != null && base.Equals(obj) && descriptor.Name == Name;
		}

		class ConverterWrapper : ExpandableObjectConverter {
			/// <summary>
			/// Returning false stops the grid from listing the view's own properties beneath it.
			/// </summary>
			public override bool GetPropertiesSupported(ITypeDescriptorContext context) {
				return false;
			}
		}
	}
}
