// Stand-in for the vendor export settings and the sheet-header hook: export type, the
// context a header handler writes rows, images and merges into, and the cell it writes.
using System.Drawing;
using DevExpress.Export.Xl;
using DevExpress.Printing.ExportHelpers;

namespace DevExpress.Export
{
    public enum ExportType
    {
        Default,
        DataAware,
        WYSIWYG
    }

    public static partial class ExportSettings
    {
        public static ExportType DefaultExportType { get; set; }
    }

    public partial class CellObject
    {
        public object Value { get; set; }

        public XlFormattingObject Formatting { get; set; }
    }

    public partial class ContextEventArgs
    {
        public ContextEventArgs(IExportContext exportContext)
        {
            ExportContext = exportContext;
        }

        public IExportContext ExportContext { get; private set; }
    }

    public delegate void CustomizeSheetHeaderEventHandler(ContextEventArgs e);
}

namespace DevExpress.Printing.ExportHelpers
{
    using DevExpress.Export;

    public partial interface IExportContext
    {
        void AddRow();

        void AddRow(object[] values);

        void AddRow(CellObject[] cells);

        void InsertImage(Image image, Size size);

        void MergeCells(XlCellRange range);
    }
}
