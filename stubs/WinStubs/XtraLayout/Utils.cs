// Stand-in for the vendor layout framework's value types (XtraLayout.Utils), written from 002's
// Designer: a padding given as (left, right, top, bottom) and an item visibility.
namespace DevExpress.XtraLayout.Utils {
    public struct Padding {
        public Padding(int left, int right, int top, int bottom) {
            Left = left;
            Right = right;
            Top = top;
            Bottom = bottom;
        }
        public int Left { get; }
        public int Right { get; }
        public int Top { get; }
        public int Bottom { get; }
    }
    public enum LayoutVisibility { Always, Never }
}
