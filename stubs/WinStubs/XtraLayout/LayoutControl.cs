// Stand-in for the vendor layout framework's LayoutControl (XtraLayout): a Panel that places the
// control of every item of its Root group at the item's location and size, less the item's padding.
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
namespace DevExpress.XtraLayout {
    public class LayoutControl : Panel, ISupportInitialize {
        readonly CustomizationFormOptions optionsCustomizationForm = new CustomizationFormOptions();
        LayoutControlGroup root;
        bool initializing;
        public LayoutControlGroup Root {
            get { return root; }
            set {
                root = value;
                PerformLayout();
            }
        }
        public CustomizationFormOptions OptionsCustomizationForm { get { return optionsCustomizationForm; } }
        void ISupportInitialize.BeginInit() {
            initializing = true;
        }
        void ISupportInitialize.EndInit() {
            initializing = false;
            PerformLayout();
        }
        protected override void OnLayout(LayoutEventArgs levent) {
            base.OnLayout(levent);
            if(!initializing && root != null)
                PlaceItems(root, new Point(root.Location.X + root.Padding.Left, root.Location.Y + root.Padding.Top));
        }
        void PlaceItems(LayoutControlGroup group, Point origin) {
            foreach(BaseLayoutItem item in group.Items) {
                LayoutControlGroup innerGroup = item as LayoutControlGroup;
                if(innerGroup != null) {
                    PlaceItems(innerGroup, new Point(origin.X + item.Location.X + item.Padding.Left, origin.Y + item.Location.Y + item.Padding.Top));
                    continue;
                }
                LayoutControlItem controlItem = item as LayoutControlItem;
                if(controlItem == null || controlItem.Control == null)
                    continue;
                controlItem.Control.Bounds = new Rectangle(
                    origin.X + item.Location.X + item.Padding.Left,
                    origin.Y + item.Location.Y + item.Padding.Top,
                    item.Size.Width - item.Padding.Left - item.Padding.Right,
                    item.Size.Height - item.Padding.Top - item.Padding.Bottom);
            }
        }
    }
    /// <summary>
    /// Where the designer last showed the customization form; kept, not used at run time.
    /// </summary>
    public class CustomizationFormOptions {
        public Rectangle DesignTimeCustomizationFormPositionAndSize { get; set; }
    }
}
