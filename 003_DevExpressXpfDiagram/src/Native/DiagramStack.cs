/*
 * Provides a diagram stack container shaped like DiagramList but without an orientation property.
 * Its static constructor sets fixed values for CanRotate and Angle and overrides the default style
 * key. The shadowed CanRotate and Angle, together with GetHiddenProperties, keep those two
 * properties out of editors and serialization. The item controller comes from
 * CreateStackController.
 */
namespace DevExpress.Xpf.Diagram.Native {
    using System.ComponentModel;
    using System.Linq;
    using DevExpress.Diagram.Core;
    using DevExpress.Diagram.Core.Native;
    using DevExpress.Mvvm.UI.Native;

    [EditorBrowsable(EditorBrowsableState.Never)]
    public class DiagramStack : DiagramContainerBase, IDiagramStack, IDiagramItem {
        static DiagramStack() {
            FixPropertyValues();
            DependencyPropertyRegistrator<DiagramStack>.New()
                .OverrideDefaultStyleKey();
        }
        /// <summary>
        /// Sealed, so a subclass swaps the controller only by overriding CreateStackController.
        /// </summary>
        protected sealed override DiagramItemController CreateItemController() {
            return CreateStackController();
        }
        protected virtual DiagramStackController CreateStackController() {
            return new DiagramStackController(this);
        }
        [EditorBrowsable(EditorBrowsableState.Never)]
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public new bool CanRotate { get { return base.CanRotate; } set { base.CanRotate = value; } }
        [EditorBrowsable(EditorBrowsableState.Never)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public new double Angle { get { return base.Angle; } set { base.Angle = value; } }
        internal override System.Collections.Generic.IEnumerable<string> GetHiddenProperties() {
            return base.GetHiddenProperties().Concat(new string[] { "CanRotate", "Angle" });
        }
        static void FixPropertyValues() {
            DependencyPropertyRegistrator<DiagramStack>.New()
                .FixPropertyValue(CanRotateProperty, false)
                .FixPropertyValue(AngleProperty, 0.0);
        }
        #region IDiagramItem
        /// <summary>
        /// Forwards to the inherited IsTabStop and Tag, so both interfaces share WPF's stored
        /// values.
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
