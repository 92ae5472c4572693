// Stand-in for the vendor grid view's spreadsheet export (the .xlsx writer is yet to come in
// this file; until then the call says so).
using System;
using DevExpress.XtraPrinting;

namespace DevExpress.XtraGrid.Views.Grid
{
    public partial class GridView
    {
        public void ExportToXlsx(string filePath, XlsxExportOptionsEx options)
        {
            throw new NotImplementedException("The .xlsx export of the grid stand-in is not written yet.");
        }
    }
}
