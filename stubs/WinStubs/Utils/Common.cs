// Stand-in for the vendor framework's shared utility types (Utils) that 002's
// RelativeDateTimePeriodControl names: a three-state boolean and the toolbox attribute.
using System.ComponentModel;
namespace DevExpress.Utils {
    public enum DefaultBoolean { Default, True, False }
}
namespace DevExpress {
    /// <summary>
    /// Whether the visual designer's toolbox offers the control; the WinForms attribute does it.
    /// </summary>
    public class DXToolboxItemAttribute : ToolboxItemAttribute {
        public DXToolboxItemAttribute(bool defaultType) : base(defaultType) {
        }
    }
}
