// Stand-in for the vendor .xlsx export options: grid lines and the sheet-header hook.
using DevExpress.Export;

namespace DevExpress.XtraPrinting
{
    public partial class XlsxExportOptionsEx
    {
        public XlsxExportOptionsEx()
        {
            ShowGridLines = true;
        }

        public bool ShowGridLines { get; set; }

        public event CustomizeSheetHeaderEventHandler CustomizeSheetHeader;

        // Lets the export call the header handlers with its context.
        public void RaiseCustomizeSheetHeader(ContextEventArgs e)
        {
            if (CustomizeSheetHeader != null)
                CustomizeSheetHeader(e);
        }
    }
}
