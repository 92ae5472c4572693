// Stand-in for the vendor layout framework's items (XtraLayout), written from what 002's
// RelativeDateTimePeriodControl Designer sets: each item has a location and size inside its group,
// a padding around its control, and a visibility.
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using DevExpress.XtraLayout.Utils;
namespace DevExpress.XtraLayout {
    public abstract class BaseLayoutItem : ISupportInitialize {
        LayoutVisibility visibility = LayoutVisibility.Always;
        public string Name { get; set; }
        /// <summary>Position inside the owning group's area, inside the group's padding.</summary>
        public Point Location { get; set; }
        public Size Size { get; set; }
        /// <summary>Space between the item's bounds and its control.</summary>
        public Padding Padding { get; set; }
        public Size TextSize { get; set; }
        public bool TextVisible { get; set; }
        public LayoutVisibility Visibility {
            get { return visibility; }
            set {
                visibility = value;
                OnVisibilityChanged();
            }
        }
        protected virtual void OnVisibilityChanged() {
        }
        // Items are placed by their LayoutControl, which lays them out when its own EndInit runs.
        void ISupportInitialize.BeginInit() {
        }
        void ISupportInitialize.EndInit() {
        }
    }
    /// <summary>
    /// Holds one control; a hidden item hides its control.
    /// </summary>
    public class LayoutControlItem : BaseLayoutItem {
        System.Windows.Forms.Control control;
        public System.Windows.Forms.Control Control {
            get { return control; }
            set {
                control = value;
                OnVisibilityChanged();
            }
        }
        protected override void OnVisibilityChanged() {
            if(control != null)
                control.Visible = Visibility != LayoutVisibility.Never;
        }
    }
    /// <summary>
    /// Keeps a place free.
    /// </summary>
    public class EmptySpaceItem : BaseLayoutItem {
        public bool AllowHotTrack { get; set; }
    }
    /// <summary>
    /// A group of items laid out inside the group's padding.
    /// </summary>
    public class LayoutControlGroup : BaseLayoutItem {
        readonly List<BaseLayoutItem> items = new List<BaseLayoutItem>();
        public List<BaseLayoutItem> Items { get { return items; } }
        public bool GroupBordersVisible { get; set; }
        public DevExpress.Utils.DefaultBoolean EnableIndentsWithoutBorders { get; set; }
    }
}
