// Stand-in for the vendor editors' helper types (check styles, editor buttons).
using System.Collections.ObjectModel;

namespace DevExpress.XtraEditors.Controls
{
    /// <summary>
    /// This stub has only two styles; the library's enum has more, such as Style1 and UserDefined.
    /// </summary>
    public enum CheckStyles
    {
        Standard,
        Radio
    }

    public enum ButtonPredefines
    {
        Glyph,
        Ellipsis,
        Combo,
        SpinUp,
        SpinDown,
        SpinLeft,
        SpinRight,
        Plus,
        Minus,
        OK,
        Close,
        Delete,
        Clear,
        Search
    }

    public partial class EditorButton
    {
        public EditorButton() : this(ButtonPredefines.Glyph) { }

        public EditorButton(ButtonPredefines kind)
        {
            Kind = kind;
        }

        public ButtonPredefines Kind { get; set; }
    }

    public partial class EditorButtonCollection : Collection<EditorButton>
    {
        public void AddRange(EditorButton[] buttons)
        {
            foreach (EditorButton button in buttons)
                Add(button);
        }
    }
}
