// Stand-in for the vendor spreadsheet types: cell positions and ranges (zero-based column
// and row), fonts, alignment and formatting.
namespace DevExpress.Export.Xl
{
    public partial class XlCellPosition
    {
        public XlCellPosition(int column, int row)
        {
            Column = column;
            Row = row;
        }

        public int Column { get; private set; }

        public int Row { get; private set; }
    }

    public partial class XlCellRange
    {
        public XlCellRange(XlCellPosition topLeft, XlCellPosition bottomRight)
        {
            TopLeft = topLeft;
            BottomRight = bottomRight;
        }

        public XlCellPosition TopLeft { get; private set; }

        public XlCellPosition BottomRight { get; private set; }
    }

    /// <summary>
    /// This stub has four values; the library's enum also has Fill, Justify, CenterContinuous and
    /// Distributed.
    /// </summary>
    public enum XlHorizontalAlignment
    {
        General,
        Left,
        Center,
        Right
    }

    /// <summary>
    /// This stub has three values; the library's enum also has Justify and Distributed.
    /// </summary>
    public enum XlVerticalAlignment
    {
        Top,
        Center,
        Bottom
    }

    public partial class XlCellFont
    {
        public bool Bold { get; set; }

        public double Size { get; set; }

        public string Name { get; set; }
    }

    public partial class XlCellAlignment
    {
        public XlHorizontalAlignment HorizontalAlignment { get; set; }

        public XlVerticalAlignment VerticalAlignment { get; set; }
    }

    public partial class XlFormattingObject
    {
        public XlCellFont Font { get; set; }

        public XlCellAlignment Alignment { get; set; }
    }
}
