/*
 * Holds immutable page settings: size, paper kind, paper and printer names, orientation and dpi.
 * Each Set method returns a new Page with one value changed and works out the stored size from
 * whether the paper is custom. PageSize is kept unrotated, and PageWidth and PageHeight swap its
 * sides when Landscape is set.
 */
using System;
using System.Drawing;
using System.Drawing.Printing;
using DevExpress.XtraPrinting;
using DevExpress.XtraPrinting.Native;

namespace DevExpress.Xpf.Reports.UserDesigner.XRDiagram.Layout {
    public class Page {
        /// <summary>
        /// Uses the report's default page size, Letter paper, empty paper and printer names,
        /// portrait orientation and dpi 100.
        /// </summary>
        public static readonly Page Default = new Page(DevExpress.XtraReports.UI.XtraReport.DefaultPageSize, PaperKind.Letter, "", "", false, 100);
        public readonly Size PageSize;
        public readonly PaperKind PaperKind;
        public readonly string PaperName;
        public readonly string PrinterName;

        /// <summary>
        /// E.g. a stored 850x1100 in landscape gives a width of 1100 and a height of 850.
        /// </summary>
        public int PageWidth { get { return Landscape ? PageSize.Height : PageSize.Width; } }
        public int PageHeight { get { return Landscape ? PageSize.Width : PageSize.Height; } }

        public readonly float Dpi;
        public readonly bool Landscape;
        public Page(Size pageSize, PaperKind paperKind, string paperName, string printerName, bool landscape, float dpi) {
            PageSize = pageSize;
            PaperKind = paperKind;
            PaperName = paperName;
            PrinterName = printerName;
            Dpi = dpi;
            Landscape = landscape;
        }
        public Page SetPageSize(Size pageSize) {
            // Only custom paper takes the new size; any other kind keeps its current size.
            return new Page(PaperKind == PaperKind.Custom ? pageSize : PageSize, PaperKind, PaperName, PrinterName, Landscape, Dpi);
        }
        public Page SetPageWidth(int pageWidth) {
            // For custom landscape paper the visible width is the stored Height, so pageWidth 1100
            // on 850x1100 keeps 850x1100.
            Size size = PaperKind != PaperKind.Custom ? PageSize : (Landscape ? new Size(PageSize.Width, pageWidth) : new Size(pageWidth, PageSize.Height));
            return new Page(size, PaperKind, PaperName, PrinterName, Landscape, Dpi);
        }
        public Page SetPageHeight(int pageHeight) {
            Size size = PaperKind != PaperKind.Custom ? PageSize : (Landscape ? new Size(pageHeight, PageSize.Height) : new Size(PageSize.Width, pageHeight));
            return new Page(size, PaperKind, PaperName, PrinterName, Landscape, Dpi);
        }
        public Page SetPaperKind(PaperKind paperKind) {
            // Standard kinds take their size from PageSizeInfo at the current dpi; switching to
            // Custom keeps the current size.
            Size size = paperKind == PaperKind.Custom ? PageSize : PageSizeInfo.GetPageSize(paperKind, Dpi);
            return new Page(size, paperKind, PaperName, PrinterName, Landscape, Dpi);
        }
        public Page SetPaperName(string paperName) {
            // The size is looked up by paper and printer name only for non-custom paper with both
            // names set, then converted from hundredths of an inch to the page's dpi.
            Size size = PaperKind == PaperKind.Custom || String.IsNullOrEmpty(PrinterName) || String.IsNullOrEmpty(paperName) ? PageSize : GraphicsUnitConverter.Convert(PageSizeInfo.GetPageSize(paperName, PrinterName, PageSize), GraphicsDpi.HundredthsOfAnInch, Dpi);
            return new Page(size, PaperKind, paperName, PrinterName, Landscape, Dpi);
        }
        public Page SetPrinterName(string printerName) {
            return new Page(PageSize, PaperKind, PaperName, printerName, Landscape, Dpi);
        }
        public Page SetDpi(float dpi) {
            // Custom sizes are rescaled from the old dpi, e.g. width 850 at 100 becomes 2550 at
            // 300; standard sizes are looked up again at the new dpi.
            Size size = PaperKind == PaperKind.Custom ? GraphicsUnitConverter.Convert(PageSize, Dpi, dpi) : PageSizeInfo.GetPageSize(PaperKind, dpi);
            return new Page(size, PaperKind, PaperName, PrinterName, Landscape, dpi);
        }
        public Page SetLandscape(bool landscape) {
            // PageSize is unchanged; only PageWidth and PageHeight swap.
            return new Page(PageSize, PaperKind, PaperName, PrinterName, landscape, Dpi);
        }
    }
}
