/*
 * Provides a diagram container with a WPF Orientation dependency property, defaulting to Vertical,
 * and without rotation. The static constructor registers Orientation, sets fixed values for the
 * rotation properties and overrides the default style key, once per type. CanRotate and Angle are
 * shadowed with attributes and listed in GetHiddenProperties, so they drop out of editors and
 * serialization. The core-facing interfaces read and write the same underlying WPF properties.
 */
namespace DevExpress.Xpf.Diagram.Native {
    using System.ComponentModel;
    using System.Linq;
    using System.Windows;
    using System.Windows.Controls;
    using DevExpress.Diagram.Core;
    using DevExpress.Diagram.Core.Native;
    using DevExpress.Mvvm.UI.Native;

    [EditorBrowsable(EditorBrowsableState.Never)]
    public class DiagramList : DiagramContainerBase, IDiagramList, IDiagramItem {
        public static readonly DependencyProperty OrientationProperty;
        static DiagramList() {
            OrientationProperty =
                DependencyProperty.Register(
                    "Orientation",
                    typeof(Orientation),
                    typeof(DiagramList),
                    new PropertyMetadata(Orientation.Vertical));
            FixPropertyValues();
            DependencyPropertyRegistrator<DiagramList>.New()
                .OverrideDefaultStyleKey();
        }

        public Orientation Orientation {
            get { return (Orientation)GetValue(OrientationProperty); }
            set { SetValue(OrientationProperty, value); }
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public new bool CanRotate { get { return base.CanRotate; } set { base.CanRotate = value; } }

        [EditorBrowsable(EditorBrowsableState.Never)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public new double Angle { get { return base.Angle; } set { base.Angle = value; } }
        /// <summary>
        /// The strings must match the shadowed property names exactly; the base names come first,
        /// followed by these two.
        /// </summary>
        internal override System.Collections.Generic.IEnumerable<string> GetHiddenProperties() {
            return base.GetHiddenProperties().Concat(new string[] { "CanRotate", "Angle" });
        }
        static void FixPropertyValues() {
            DependencyPropertyRegistrator<DiagramList>.New()
                .FixPropertyValue(CanRotateProperty, false)
                .FixPropertyValue(AngleProperty, 0.0);
        }
        /// <summary>
        /// Sealed, so subclasses change the controller only by overriding CreateListController,
        /// which must return a DiagramListController.
        /// </summary>
        protected sealed override DiagramItemController CreateItemController() {
            return CreateListController();
        }
        protected virtual DiagramListController CreateListController() {
            return new DiagramListController(this);
        }
        #region IDiagramList
        /// <summary>
        /// Converts in both directions between the core OrientationKind and the WPF Orientation, so
        /// core code and OrientationProperty share one stored value.
        /// </summary>
        OrientationKind IDiagramList.Orientation {
            get { return Orientation.ToCoreOrientation(); }
            set { Orientation = value.ToPlatformOrientation(); }
        }
        #endregion
        #region IDiagramItem
        /// <summary>
        /// Explicit implementations forward to the inherited IsTabStop and Tag, so the core sees
        /// the same values WPF uses.
        /// </summary>
        bool IDiagramItem.IsTabStop {
            get { return IsTabStop; }
            set { IsTabStop = value; }
        }
        object IDiagramItem.Tag {
            get { return Tag; }
            set { Tag = value; }
        }
        #endregion
    }
}
