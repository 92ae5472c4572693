/*
 * Defines the top-level container of a diagram, bound to a DiagramControl, that also serves as a
 * rendering layer and an insert target. Its static constructor fixes many inherited item
 * properties at false, zero, None or null, and the class re-declares those properties so designers
 * and serializers do not see them. Through ILayer, Update places the root with a render transform,
 * and FindInputElements hit-tests child items at a display point. Subclasses supply the container
 * controller through CreateRootController.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Media;
using DevExpress.Diagram.Core;
using DevExpress.Diagram.Core.Native;
using DevExpress.Mvvm.UI.Native;
using IInputElement = DevExpress.Diagram.Core.Native.IInputElement;

namespace DevExpress.Xpf.Diagram {
	public class DiagramRoot : DiagramContainer, DevExpress.Diagram.Core.IDiagramRoot, DevExpress.Diagram.Core.Native.ILayer, DevExpress.Diagram.Core.Native.IInsertTarget {
		/// <summary>
		/// The owning control, returned through IDiagramRoot.Diagram.
		/// </summary>
		protected internal readonly DiagramControl diagramCore;
		static DiagramRoot() {
			// Fixed values are registered before the metadata overrides that turn off clipping and
			// selection of the root.
			FixPropertyValues();
			DependencyPropertyRegistrator<DiagramRoot>.New()
				.OverrideMetadata(UIElement.ClipToBoundsProperty, false)
				.OverrideMetadata(CanSelectProperty, false)
				.OverrideDefaultStyleKey();
		}
		public DiagramRoot(DiagramControl diagram) {
			diagramCore = diagram;
			// Top-left alignment anchors the root at its parent's origin; offset and zoom then
			// come only from the render transform set in ILayer.Update.
			this.VerticalAlignment = VerticalAlignment.Top;
			this.HorizontalAlignment = HorizontalAlignment.Left;
		}
		/// <summary>
		/// Sealed so subclasses change the controller only by overriding CreateRootController,
		/// which must return a DiagramRootController.
		/// </summary>
		protected sealed override DiagramContainerController CreateContainerController() {
			return CreateRootController();
		}
		protected virtual DiagramRootController CreateRootController() {
			return new DiagramRootController(this);
		}
		void ILayer.Update(Point offset, Point location, Size viewport, double zoomFactor) {
			// Only offset and zoomFactor are used; location and viewport are ignored. Each call
			// replaces the whole RenderTransform with a fresh matrix.
			RenderTransform = new MatrixTransform(LayersHostController.CreateLogicToDisplayTransform(offset, zoomFactor));
		}
		IEnumerable<IInputElement> ILayer.FindInputElements(Point displayPoint) {
			// An item is a hit only if its own input hit test succeeds at the point converted to
			// item-relative coordinates, and every ancestor below this root contains the diagram
			// point in its rotated bounding rectangle. For example, a point on a child's shape
			// that lies outside its parent container's rotated bounds is rejected. TakeWhile stops
			// at the root, so the root's own bounds never filter results.
			return ((IDiagramRoot)this).Controller().FindInputElements(displayPoint, (IDiagramItem item, Point diagramPoint) =>
				((DiagramItem)item).InputHitTest(item.GetItemRelativePosition(diagramPoint)) != null &&
				item.GetParents().TakeWhile(x => x != this).All(x => x.RotatedDiagramBounds().BoundedRect.Contains(diagramPoint)));
		}
		/// <summary>
		/// Left empty because Angle is fixed at zero for the root, so no rotate transform is built.
		/// </summary>
		internal override void UpdateRotateTransform() { }
		IDiagramControl IDiagramRoot.Diagram { get { return diagramCore; } }
		/// <summary>
		/// Each re-declared property below only forwards to the base property; the attributes hide
		/// it from IntelliSense, property grids and designer serialization.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never), Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public new bool CanRotate {
			get { return base.CanRotate; }
			set { base.CanRotate = value; }
		}
		[EditorBrowsable(EditorBrowsableState.Never), Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public new double Angle {
			get { return base.Angle; }
			set { base.Angle = value; }
		}
		[EditorBrowsable(EditorBrowsableState.Never), Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public new bool CanDelete {
			get { return base.CanDelete; }
			set { base.CanDelete = value; }
		}
		[EditorBrowsable(EditorBrowsableState.Never), Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public new bool CanResize {
			get { return base.CanResize; }
			set { base.CanResize = value; }
		}
		[EditorBrowsable(EditorBrowsableState.Never), Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public new bool CanMove {
			get { return base.CanMove; }
			set { base.CanMove = value; }
		}
		[EditorBrowsable(EditorBrowsableState.Never), Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public new bool CanCopy {
			get { return base.CanCopy; }
			set { base.CanCopy = value; }
		}
		[EditorBrowsable(EditorBrowsableState.Never), Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public new DiagramPointCollection ConnectionPoints {
			get { return base.ConnectionPoints; }
			set { base.ConnectionPoints = value; }
		}
		[EditorBrowsable(EditorBrowsableState.Never), Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public new AdjustBoundaryBehavior AdjustBoundsBehavior {
			get { return base.AdjustBoundsBehavior; }
			set { base.AdjustBoundsBehavior = value; }
		}
		[EditorBrowsable(EditorBrowsableState.Never), Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public new Point Position {
			get { return base.Position; }
			set { base.Position = value; }
		}
		[EditorBrowsable(EditorBrowsableState.Never), Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public new bool CanSnapToThisItem {
			get { return base.CanSnapToThisItem; }
			set { base.CanSnapToThisItem = value; }
		}
		[EditorBrowsable(EditorBrowsableState.Never), Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public new bool CanSnapToOtherItems {
			get { return base.CanSnapToOtherItems; }
			set { base.CanSnapToOtherItems = value; }
		}
		[EditorBrowsable(EditorBrowsableState.Never), Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public new bool IsSnapScope {
			get { return base.IsSnapScope; }
			set { base.IsSnapScope = value; }
		}
		/// <summary>
		/// Width, Height, MinWidth and MinHeight are hidden here but are not given fixed values in
		/// FixPropertyValues.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never), Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public new double Width {
			get { return base.Width; }
			set { base.Width = value; }
		}
		[EditorBrowsable(EditorBrowsableState.Never), Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public new double Height {
			get { return base.Height; }
			set { base.Height = value; }
		}
		[EditorBrowsable(EditorBrowsableState.Never), Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public new Sides Anchors {
			get { return base.Anchors; }
			set { base.Anchors = value; }
		}
		[EditorBrowsable(EditorBrowsableState.Never), Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public new double MinWidth {
			get { return base.MinWidth; }
			set { base.MinWidth = value; }
		}
		[EditorBrowsable(EditorBrowsableState.Never), Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public new double MinHeight {
			get { return base.MinHeight; }
			set { base.MinHeight = value; }
		}
		internal override IEnumerable<string> GetHiddenProperties() {
			// Adds the root-specific names to the base list; this list uses "Size" and "MinSize"
			// rather than the individual width and height names.
			return base.GetHiddenProperties().Concat(new[] { "CanRotate", "Angle", "CanDelete", "CanResize", "CanMove", "CanCopy", "ConnectionPoints", "AdjustBoundsBehavior", "Position", "CanSnapToThisItem", "CanSnapToOtherItems", "IsSnapScope", "Size", "Anchors", "MinSize" });
		}
		static void FixPropertyValues() {
			// Passes each property to the registrator's FixPropertyValue with its fixed value: no
			// rotation and Angle 0, no delete, resize, move or copy, no connection points,
			// AdjustBoundsBehavior None, Position at the origin, snapping off and Anchors None.
			DependencyPropertyRegistrator<DiagramRoot>.New()
				.FixPropertyValue(CanRotateProperty, false)
				.FixPropertyValue(AngleProperty, 0D)
				.FixPropertyValue(CanDeleteProperty, false)
				.FixPropertyValue(CanResizeProperty, false)
				.FixPropertyValue(CanMoveProperty, false)
				.FixPropertyValue(CanCopyProperty, false)
				.FixPropertyValue(ConnectionPointsProperty, null)
				.FixPropertyValue(AdjustBoundsBehaviorProperty, AdjustBoundaryBehavior.None)
				.FixPropertyValue(PositionProperty, new Point(0, 0))
				.FixPropertyValue(CanSnapToThisItemProperty, false)
				.FixPropertyValue(CanSnapToOtherItemsProperty, false)
				.FixPropertyValue(IsSnapScopeProperty, false)
				.FixPropertyValue(AnchorsProperty, Sides.None);
		}
		/// <summary>
		/// Explicit implementation that maps the core item's IsTabStop onto the WPF IsTabStop
		/// property of this element.
		/// </summary>
		bool IDiagramItem.IsTabStop {
			get {
				return IsTabStop;
			}
			set {
				IsTabStop = value;
			}
		}
		/// <summary>
		/// Explicit implementation that maps the core item's Tag onto the WPF Tag of this element.
		/// </summary>
		object IDiagramItem.Tag {
			get {
				return Tag;
			}
			set {
				Tag = value;
			}
		}
	}
}
