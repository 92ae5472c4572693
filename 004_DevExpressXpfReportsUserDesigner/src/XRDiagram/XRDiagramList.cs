/*
 * A diagram container whose children are laid out as a list. The nested controller supplies the
 * list layout behavior. The static constructor registers an Orientation property that defaults to
 * vertical, and it turns off rotation.
 */
using System.Windows;
using System.Windows.Controls;
using DevExpress.Diagram.Core;
using DevExpress.Diagram.Core.InteractiveLayout;
using DevExpress.Diagram.Core.Native;
using DevExpress.Mvvm.UI.Native;
using DevExpress.Xpf.Diagram;

namespace DevExpress.Xpf.Reports.UserDesigner.XRDiagram {
    public abstract class XRDiagramList : XRControlDiagramContainerBase, IDiagramList {
        /// <summary>
        /// Links the list item to the list layout through layout traits created for IDiagramList.
        /// </summary>
        protected class XRDiagramListController : XRControlDiagramContainerControllerBase {
            public XRDiagramListController(XRDiagramList item) : base(item) { }
            /// <summary>
            /// Hides the base Item to expose the typed list. The cast holds because the constructor
            /// accepts only an XRDiagramList.
            /// </summary>
            public new XRDiagramList Item {
                get { return (XRDiagramList)base.Item; }
            }
            internal override LayoutTraits GetLayoutTraits() {
                return LayoutTraits.Create<IDiagramList>(Item, new ListLayoutBehavior());
            }
        }
        const OrientationKind DefaultOrientation = OrientationKind.Vertical;
        public static readonly DependencyProperty OrientationProperty;
        public XRDiagramList()
            : base(false) {
        }
        /// <summary>
        /// Also overrides CanRotateProperty to false and sets this type as the default style key,
        /// so list items cannot be rotated and pick up their own style.
        /// </summary>
        static XRDiagramList() {
            DependencyPropertyRegistrator<XRDiagramList>.New()
                .Register(d => d.Orientation, out OrientationProperty, DefaultOrientation)
                .OverrideMetadata(CanRotateProperty, false)
                .OverrideDefaultStyleKey();
        }
        /// <summary>
        /// Supplies the list controller in place of the base container controller.
        /// </summary>
        protected override XRDiagramItem.XRDiagramItemControllerBase CreateXRItemController() {
            return new XRDiagramListController(this);
        }
        /// <summary>
        /// CLR wrapper over OrientationProperty; unset lists report Vertical.
        /// </summary>
        public OrientationKind Orientation {
            get { return (OrientationKind)GetValue(OrientationProperty); }
            set { SetValue(OrientationProperty, value); }
        }
    }
}
