/*
 * Presents report components and controls as items in a WPF diagram-based report designer. The
 * base class connects each item to its component's design site: attach and detach call into the
 * site, the site name is mirrored by a ControlName property, and explorer deletion goes through
 * the diagram's delete command. Component items are fixed in place, and parameter items add an
 * editable Type property. Control items bind DPI, font settings, borders, a data-binding indicator
 * and optional in-place text to the underlying XRControl. InitializeCore needs a site that is a
 * DesignSite and throws when there is none.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.ComponentModel;
using System.ComponentModel.Design;
using DevExpress.Diagram.Core;
using DevExpress.Diagram.Core.Native;
using DevExpress.Mvvm;
using DevExpress.Mvvm.Native;
using DevExpress.Utils;
using DevExpress.Mvvm.UI.Native;
using DevExpress.Xpf.Diagram;
using DevExpress.Xpf.Reports.UserDesigner.Native;
using DevExpress.Xpf.Reports.UserDesigner.ReportExplorer;
using DevExpress.Xpf.Reports.UserDesigner.FontProperties;
using DevExpress.XtraReports;
using DevExpress.XtraReports.Localization;
using DevExpress.XtraReports.UI;
using DevExpress.Xpf.Reports.UserDesigner.Native.ReportExtensions;
using System.Windows.Media;

namespace DevExpress.Xpf.Reports.UserDesigner.XRDiagram {
	public abstract class XRComponentDiagramItemBase : XRObjectDiagramItem, IReportExplorerItem, IXRComponentDiagramItem {
		public static readonly DependencyProperty ControlNameProperty;
		/// <summary>
		/// Registers ControlName with an empty-string default and raises a change notification for
		/// it on every change.
		/// </summary>
		static XRComponentDiagramItemBase() {
			DependencyPropertyRegistrator<XRComponentDiagramItemBase>.New()
				.Register(d => d.ControlName, out ControlNameProperty, string.Empty, d => d.RaisePropertyChanged(() => d.ControlName));
		}
		/// <summary>
		/// Attach and detach call the site's matching add/remove hooks, so the site follows the
		/// item's lifetime on the diagram.
		/// </summary>
		protected override void OnAttachItem() {
			DesignSite.OnAddToDesignerHost();
		}
		protected override void OnDetachItem() {
			DesignSite.OnRemoveFromDesignerHost();
		}
		/// <summary>
		/// Casts the component's site; a site of another type throws, and a missing site yields
		/// null, which InitializeCore rejects.
		/// </summary>
		protected DesignSite DesignSite { get { return (DesignSite)XRObject.Site; } }
		public virtual bool HasDataBindings { get { return false; } }
		string IReportExplorerItem.TypeString {
			get { return DefaultNameHelper.GetDisplayName(XRObject); }
		}
		/// <summary>
		/// Selects this item first because the delete command acts on the current selection; if the
		/// command cannot run, the item is left selected and not deleted.
		/// </summary>
		void IReportExplorerItem.Delete() {
			DiagramControl diagram = GetDiagram();
			diagram.SelectItem(this);
			if(diagram.Commands.CanExecute(DiagramCommandsBase.DeleteCommand))
				diagram.Commands.Execute(DiagramCommandsBase.DeleteCommand);
		}
		public IComponent XRObject { get { return (IComponent)base.XRObject; } }
		public XtraReportDiagramItem Report { get { return (XtraReportDiagramItem)ModelOwner; } }
		public virtual ImageSource Icon { get { return ReportDesignerImageLoader.GetImageSource("ReportExplorer16x16/Component"); } }
		/// <summary>
		/// The name is read before the binding is set because a OneWayToSource binding can push the
		/// current ControlName (empty by default) into Site.Name when it is attached. Reassigning
		/// the saved name afterwards puts the original name back. NameOwner lets the site write
		/// names back into ControlName.
		/// </summary>
		protected override void InitializeCore() {
			base.InitializeCore();
			if(DesignSite == null)
				throw new InvalidOperationException();
			DesignSite.NameOwner = x => ControlName = x;
			var name = XRObject.Site.Name;
			this.SetBinding(ControlNameProperty, new Binding(BindableBase.GetPropertyName(() => XRObject.Site.Name)) {
				Source = XRObject.Site,
				Mode = BindingMode.OneWayToSource
			});
			ControlName = name;
		}
		/// <summary>
		/// Passes whether the report factory treats the object as new, so design mode can tell
		/// fresh components from loaded ones.
		/// </summary>
		protected override void InitializeXRObjectIfNeeded() {
			base.InitializeXRObjectIfNeeded();
			DesignSite.EnableDesignMode(XRObject, Report.Factory.IsNew(XRObject), Report.DesignerHost);
		}
		[ParenthesizePropertyName(true), SRCategory(ReportStringId.CatDesign), DisplayName("Name")]
		public string ControlName {
			get { return (string)GetValue(ControlNameProperty); }
			set { SetValue(ControlNameProperty, value); }
		}
		protected override void BeforeDelete(ITransaction transaction) {
			// Checks the root item's data bindings against this component inside the delete
			// transaction before the base deletion runs; Do skips this when no XR diagram is
			// found.
			this.GetXRDiagram().Do(x => DataBindingsValidator.ValidateDataBindings(x.RootItem, transaction, XRObject));
			base.BeforeDelete(transaction);
		}
		protected override IEnumerable<PropertyDescriptor> GetEditableProperties() {
			IEnumerable<PropertyDescriptor> properties = base.GetEditableProperties();
			// Appends a Name descriptor built over ControlNameProperty, so the grid edits
			// ControlName and the binding carries the edit to the site.
			return properties.Concat(new NamePropertyDescriptor(DependencyPropertyDescriptor.FromProperty(ControlNameProperty, typeof(XRComponentDiagramItemBase))).Yield());
		}
	}
	public abstract class XRComponentDiagramItem : XRComponentDiagramItemBase {
		static XRComponentDiagramItem() {
			// Components get no default style key and can only be deleted: copy, move and resize
			// are all turned off.
			DependencyPropertyRegistrator<XRComponentDiagramItem>.New()
				.OverrideMetadata(FrameworkElement.DefaultStyleKeyProperty, null)
				.OverrideMetadata(CanCopyProperty, false)
				.OverrideMetadata(CanMoveProperty, false)
				.OverrideMetadata(CanResizeProperty, false)
				.OverrideMetadata(CanDeleteProperty, true);
		}
		public XRComponentDiagramItem() {
			// An empty selection layer draws no selection handles, which fits items that cannot
			// move or resize.
			SelectionLayer = new EmptySelectionLayer();
		}
		protected override XRDiagramItem.XRDiagramItemControllerBase CreateXRItemController() {
			return new XRDiagramItem.XRDiagramItemControllerBase(this);
		}
	}
	public abstract class SimpleXRComponentDiagramItem : XRComponentDiagramItem {
		protected SimpleXRComponentDiagramItem() { }
	}
	public class ParameterDiagramItem : SimpleXRComponentDiagramItem {
		/// <summary>
		/// Null until InitializeCore runs; With and Do make Type return null and ignore writes
		/// before then.
		/// </summary>
		XRPropertyModel<Type> typeProperty;
		protected override System.ComponentModel.TypeConverter GetTypeConverter() {
			return new System.ComponentModel.TypeConverter();
		}
		public Type Type {
			get { return typeProperty.With(x => x.Value); }
			set { typeProperty.Do(x => x.Value = value); }
		}
		public DevExpress.XtraReports.Parameters.Parameter XRObject { get { return base.XRObject as DevExpress.XtraReports.Parameters.Parameter; } }
		public override System.Windows.Media.ImageSource Icon {
			get {
				return ReportDesignerImageLoader.GetImageSource("ReportExplorer16x16/Component");
			}
		}
		protected override void InitializeCore() {
			base.InitializeCore();
			// The model reads and writes Parameter.Type, and each value change is re-raised as a
			// Type notification for bindings.
			typeProperty = XRPropertyModel.Create<DevExpress.XtraReports.Parameters.Parameter, Type, Type>(() => this, x => x.Type, () => XRObject.Type, x => XRObject.Type = x, XRObject);
			typeProperty.ValueChanged += (s, e) => RaisePropertyChanged(() => Type);
		}
		protected override IEnumerable<PropertyDescriptor> GetEditableProperties() {
			// Swaps the base Type descriptor for one backed by this item's Type property.
			return ModelPropertyHelper.InjectProperty(base.GetEditableProperties(), this, x => x.Type);
		}
		static ParameterDiagramItem() {
			DependencyPropertyRegistrator<ParameterDiagramItem>.New().OverrideDefaultStyleKey();
		}
	}
	public static class DiagramItemPropertyHelper {
		public static IEnumerable<PropertyDescriptor> InjectProperty(this IEnumerable<PropertyDescriptor> editableProperties, PropertyDescriptor property, string propertyName = null) {
			// Matches by ordinal name, using propertyName when given, otherwise the injected
			// property's own name. Only the first match is used.
			var propertyForReplace = editableProperties.Where(x => string.Equals(x.Name, propertyName ?? property.Name, StringComparison.Ordinal)).FirstOrDefault();
			if(propertyForReplace == null)
				return editableProperties;
			// The wrapper keeps the old descriptor's attributes, component type, name and property
			// type, so the grid shows it as before. For example, [A, Font, B] with Font injected
			// becomes [A, B, wrapped Font], because Except removes the old entry and Concat adds
			// the new one at the end.
			var replaced = new PropertyDescriptorWrapper(property, propertyForReplace.Attributes.Cast<Attribute>().ToArray(), propertyForReplace.ComponentType, propertyForReplace.Name, propertyForReplace.PropertyType);
			return editableProperties.Except(propertyForReplace.Yield()).Concat(replaced.Yield());
		}
	}
	public abstract class XRControlDiagramItem : XRComponentDiagramItemBase {
		XRControlInvalidator xrObjectInvalidator;
		Lazy<XRPropertyModel<string>> text;
		/// <summary>
		/// Fixed at construction; it decides whether text bindings are made and whether the lazy
		/// Text model is created.
		/// </summary>
		readonly bool supportInplaceEditing;
		protected override void InitializeCore() {
			base.InitializeCore();
			// Same capture-then-restore order as ControlName, so the OneWayToSource DPI binding
			// does not overwrite the control's DPI.
			float dpi = XRObject.Dpi;
			this.SetBinding(DpiProperty, new Binding(BindableBase.GetPropertyName(() => XRObject.Dpi)) { Source = XRObject, Mode = BindingMode.OneWayToSource });
			SetDpi(this, dpi);
			FontProperties = Report.FontPropertiesProvider.GetFontProperties(XRObject);
			// Any font property change redraws the diagram's render layer.
			FontProperties.PropertyChanged += (s, e) => Report.Diagram.InvalidateRenderLayer();
			XRControlInvalidator.GetInvalidator(XRObject, out xrObjectInvalidator);
			xrObjectInvalidator.DataBindingsInvalidated += (s, e) => OnDataBindingInvalidated();
			// Lazy, so subclasses can override CreateTextPropertyModel safely. Text stays null
			// when in-place editing is off.
			text = new Lazy<XRPropertyModel<string>>(() => {
				if(!supportInplaceEditing)
					return null;
				return CreateTextPropertyModel();
			});
			// Shows borders only when the control has no border sides and is not a cross-band
			// line, and re-evaluates whenever Borders changes.
			this.BindDiagramItemToXRObject(() => SetShowBorders(this, XRObject.Borders == DevExpress.XtraPrinting.BorderSide.None && !(XRObject is XRCrossBandLine)), () => XRObject.Borders);
			this.BindDiagramItem(ShowBindingIconProperty, () => HasDataBindings, mode: BindingMode.OneWay);
			this.BindDiagramItem(Control.FontFamilyProperty, () => FontProperties.FontFamily, FontProperties, BindingMode.TwoWay);
			// The converter maps font sizes in points to pixels for the WPF FontSize property.
			this.BindDiagramItem(Control.FontSizeProperty, () => FontProperties.FontSize, FontProperties, BindingMode.TwoWay, new FontSizeInPointsToFontSizeInPixelsConverter());
			this.BindDiagramItem(Control.FontStyleProperty, () => FontProperties.FontStyle, FontProperties, BindingMode.TwoWay);
			this.BindDiagramItem(Control.FontWeightProperty, () => FontProperties.FontWeight, FontProperties, BindingMode.TwoWay);
			this.BindDiagramItem(Control.ForegroundProperty, () => FontProperties.Foreground, FontProperties, BindingMode.TwoWay);
			BindAnchorsProperty();
			// Reading Text.Value here forces the lazy model to be created, and only when in-place
			// editing is supported.
			if(supportInplaceEditing) {
				TextItemAspect.SetIsTextItem(this, true);
				this.BindDiagramItem(DiagramItem.TextAlignmentProperty, () => FontProperties.TextHorizontalAlignment, FontProperties, BindingMode.TwoWay);
				this.BindDiagramItem(DiagramItem.TextDecorationsProperty, () => FontProperties.TextDecorations, FontProperties, BindingMode.TwoWay);
				this.BindDiagramItem(Control.VerticalContentAlignmentProperty, () => FontProperties.VerticalContentAlignment, FontProperties, BindingMode.TwoWay);
				this.BindDiagramItem(TextItemAspect.TextProperty, () => Text.Value, Text, BindingMode.TwoWay);
			}
		}
		/// <summary>
		/// Called when the invalidator reports a data-binding change; it refreshes the indicator
		/// and notifies listeners of HasDataBindings.
		/// </summary>
		void OnDataBindingInvalidated() {
			SetShowBindingIcon(this, HasDataBindings);
			RaisePropertyChanged(() => HasDataBindings);
		}
		public XRControl XRObject { get { return (XRControl)base.XRObject; } }
		protected XRControlDesignSite DesignSite { get { return (XRControlDesignSite)XRObject.Site; } }
		/// <summary>
		/// New controls take their default size from XRLabel's defaults.
		/// </summary>
		static readonly Size defaultSize = XRDefaults<XRLabel>.Size;
		public static Size DefaultSize { get { return defaultSize; } }
		public BaseFontProperties FontProperties { get; private set; }
		public override bool HasDataBindings {
			get { return XRObject.DataBindings.Any(); }
		}
		protected virtual XRPropertyModel<string> CreateTextPropertyModel() {
			// Writes go through Tracker.Set instead of assigning XRObject.Text directly.
			return XRPropertyModel.Create<string, string>(XRObject, () => this, () => XRObject.Text, () => XRObject.Text, text => Tracker.Set(XRObject, x => x.Text, text));
		}
		public XRPropertyModel<string> Text {
			get { return text.Value; }
		}
		/// <summary>
		/// Empty hook that subclasses override to bind anchoring.
		/// </summary>
		protected virtual void BindAnchorsProperty() {
		}
		protected override IEnumerable<PropertyDescriptor> GetEditableProperties() {
			// Each InjectProperty replaces a base descriptor with the diagram-level one. Names
			// missing from the base list are skipped, so the result never gains extra entries from
			// these calls.
			return base.GetEditableProperties()
				.InjectProperties(this, x => x.FontProperties)
				.InjectProperty(XRDiagramItemProperties.BackColorProperty)
				.InjectProperty(XRDiagramItemProperties.BorderColorProperty)
				.InjectProperty(XRDiagramItemProperties.BordersProperty)
				.InjectProperty(XRDiagramItemProperties.BorderDashStyleProperty)
				.InjectProperty(XRDiagramItemProperties.BorderWidthProperty)
				.InjectProperty(XRDiagramItemProperties.FontProperty)
				.InjectProperty(XRDiagramItemProperties.ForeColorProperty)
				.InjectProperty(XRDiagramItemProperties.PaddingProperty)
				.InjectProperty(XRDiagramItemProperties.TextAlignmentProperty);
		}
		protected sealed override void InitializeXRObjectIfNeeded() {
			base.InitializeXRObjectIfNeeded();
			// Only new controls without a parent get default setup; loaded or nested controls keep
			// their state. Sealed so subclasses use InitializeNewXRControl instead.
			if(XRObject.Parent == null && Report.Factory.IsNew(XRObject))
				InitializeNewXRControl();
		}
		protected virtual void InitializeNewXRControl() {
		}
		public XRControlDiagramItem(bool supportInplaceEditing) {
			this.supportInplaceEditing = supportInplaceEditing;
		}
	}
}
