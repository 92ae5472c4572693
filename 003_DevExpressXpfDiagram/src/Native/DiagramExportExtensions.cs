/*
 * Prints, previews and rasterizes a DiagramControl. The print paths create a PrintDialog whose
 * ticket matches the diagram's page size, build a DiagramDocumentPaginator over the dialog's
 * printable area and hand it to the dialog. The preview path writes the same paginator into an
 * in-memory XPS package registered in PackageStore under a fixed URI, shows it in a modal
 * DocumentViewer window, then removes the package. All rendering goes through CreateDrawingVisual,
 * which paints a diagram region in tiles with VisualBrushes of the root item.
 */
using DevExpress.Diagram.Core;
using DevExpress.Diagram.Core.Native;
using System;
using System.IO;
using System.IO.Packaging;
using System.Linq;
using System.Security;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using System.Windows.Xps.Packaging;
using System.Drawing.Printing;
using System.Printing;
using System.Linq.Expressions;

namespace DevExpress.Xpf.Diagram.Native {
    public static class DiagramExportExtensions {
        [SecuritySafeCritical]
        static PrintTicket CreatePrintTicket(Size diagramPageSize, PrintQueue printQueue) {
            // The size is normalized to portrait, with the short side as width, and rounded up
            // before the paper lookup; for example 1100×850 becomes 850×1100. Orientation is set
            // separately from the original sides.
            var size = new Size(Math.Ceiling(Math.Min(diagramPageSize.Width, diagramPageSize.Height)), Math.Ceiling(Math.Max(diagramPageSize.Width, diagramPageSize.Height)));
            // A null result, meaning no known paper matches, becomes Custom, which the mapping
            // turns into Unknown.
            PaperKind kind = PaperSizeCalculator.CalculatePaperKind(size, null, 0d) ?? PaperKind.Custom;
            PrintTicket printTicket = printQueue.DefaultPrintTicket;
            var pageMediaSizeName = kind.ToPageMediaSizeName();
            // Uses the printer's own media size with the same name when it has one, otherwise
            // builds a media size from the measured dimensions.
            printTicket.PageMediaSize = printQueue.GetPrintCapabilities().PageMediaSizeCapability.AsQueryable().FirstOrDefault(x => x.PageMediaSizeName == pageMediaSizeName) ?? new PageMediaSize(pageMediaSizeName, size.Width, size.Height);
            printTicket.PageOrientation = diagramPageSize.Width > diagramPageSize.Height ? PageOrientation.Landscape : PageOrientation.Portrait;
            return printTicket;
        }
        /// <summary>
        /// Renders the whole page bounds at 96 dpi; the pixel size truncates the bounds, so a width
        /// of 1000.7 gives 1000 pixels.
        /// </summary>
        internal static BitmapSource CreateBitmapSource(this DiagramControl diagram) {
            var pageBounds = diagram.Controller.ActualPageBounds;
            var width = (int)pageBounds.Width;
            var height = (int)pageBounds.Height;
            var dpi = 96d;
            var visual = diagram.CreateDrawingVisual(pageBounds);
            RenderTargetBitmap bmp = new RenderTargetBitmap(width, height, dpi, dpi, PixelFormats.Pbgra32);
            bmp.Render(visual);
            return bmp;
        }
        internal static VisualBrush CreateDrawingBrush(this DiagramControl diagram, Rect viewBounds) {
            var rootItem = diagram.RootItem;
            // The region is passed through the root item's RenderTransform and used as an absolute
            // Viewbox; Uniform stretch scales it into whichever rectangle the brush fills.
            return new VisualBrush(rootItem) { Viewbox = rootItem.RenderTransform.TransformBounds(viewBounds), ViewboxUnits = BrushMappingMode.Absolute, Stretch = Stretch.Uniform };
        }
        internal static DrawingVisual CreateDrawingVisual(this DiagramControl diagram, Rect bounds) {
            // Forces measure and arrange first so the brushes capture the current layout.
            diagram.UpdateLayout();
            var visual = new DrawingVisual();
            using(var dc = visual.RenderOpen()) {
                // White backdrop under the tiles, so regions the diagram leaves transparent come
                // out white.
                dc.DrawRectangle(Brushes.White, null, bounds.SetLocation(default(Point)));

                // The area is painted in 1000-unit tiles, each with its own VisualBrush, rather
                // than with one brush over the whole bounds; edge tiles are trimmed to the bounds.
                for(int j = 0; j <= bounds.Height / 1000d; j++) {
                    // Example: height 2500 runs j = 0, 1, 2 with tile heights 1000, 1000, 500. An
                    // exact multiple such as 2000 also runs j = 2, with a zero-height tile.
                    var rect = new Rect(new Point(0, j * 1000), new Size(1000, 1000));
                    rect.Height = Math.Min(bounds.Height - j * 1000, 1000);
                    for(int i = 0; i <= bounds.Width / 1000d; i++) {
                        rect = rect.SetLeft(i * 1000);
                        rect.Width = Math.Min(bounds.Width - i * 1000, 1000);
                        // The brush looks at the tile's region offset by the bounds' origin, while
                        // the tile itself is drawn at origin-relative coordinates.
                        var drawingBrush = diagram.CreateDrawingBrush(rect.OffsetRect(bounds.Location));
                        dc.DrawRectangle(drawingBrush, null, rect);
                    }
                }
            }
            return visual;
        }
        /// <summary>
        /// Only Png, Jpg, Bmp and Gif have encoders; any other format throws NotSupportedException.
        /// </summary>
        internal static BitmapEncoder GetEncoder(DiagramExportFormat exportFormat) {
            switch(exportFormat) {
                case DiagramExportFormat.Png:
                return new PngBitmapEncoder();
                case DiagramExportFormat.Jpg:
                return new JpegBitmapEncoder();
                case DiagramExportFormat.Bmp:
                return new BmpBitmapEncoder();
                case DiagramExportFormat.Gif:
                return new GifBitmapEncoder();
            }
            throw new NotSupportedException();
        }
        /// <summary>
        /// Prints only when the dialog returns true, and applies the user's page range only when
        /// they chose specific pages.
        /// </summary>
        public static void PrintDiagram(this DiagramControl diagram) {
            var dlg = diagram.CreatePrintDialog();
            if(dlg.ShowDialog() == true) {
                var size = new Size(dlg.PrintableAreaWidth, dlg.PrintableAreaHeight);
                var paginator = new DiagramDocumentPaginator(diagram, size);
                if(dlg.PageRangeSelection == PageRangeSelection.UserPages) {
                    paginator.SetPageRange(dlg.PageRange.PageFrom, dlg.PageRange.PageTo);
                }
                dlg.PrintDocument(paginator, "Document");
            }
        }
        /// <summary>
        /// No dialog is shown; the default queue and the ticket from CreatePrintDialog are used,
        /// and every page is printed.
        /// </summary>
        public static void QuickPrintDiagram(this DiagramControl diagram) {
            var dlg = diagram.CreatePrintDialog();
            var size = new Size(dlg.PrintableAreaWidth, dlg.PrintableAreaHeight);
            var paginator = new DiagramDocumentPaginator(diagram, size);
            dlg.PrintDocument(paginator, "Document");
        }
        [SecuritySafeCritical]
        static PrintDialog CreatePrintDialog(this DiagramControl diagram) {
            var dlg = new PrintDialog();
            // Lets the user type a page range, which PrintDiagram passes to SetPageRange.
            dlg.UserPageRangeEnabled = true;
            dlg.PrintTicket = CreatePrintTicket(diagram.PageSize, dlg.PrintQueue);
            return dlg;
        }
        [SecuritySafeCritical]
        public static void ShowPrintPreview(this DiagramControl diagram) {
            // The XPS document is disposed when the preview window has closed.
            using(XpsDocument doc = diagram.CreateXpsDocument()) {
                var wnd = new Window() {
                    Content = new DocumentViewer() { Document = doc.GetFixedDocumentSequence() },
                    Owner = Window.GetWindow(diagram)
                };
                wnd.ShowDialog();
                // The fixed URI has to leave PackageStore before the next preview, because
                // AddPackage rejects a second package under a URI already registered.
                PackageStore.RemovePackage(doc.Uri);
            }
        }
        [SecuritySafeCritical]
        static XpsDocument CreateXpsDocument(this DiagramControl diagram) {
            // The dialog is never shown here; it only supplies the printable area of the default
            // ticket.
            var dlg = CreatePrintDialog(diagram);
            var size = new Size(dlg.PrintableAreaWidth, dlg.PrintableAreaHeight);
            var paginator = new DiagramDocumentPaginator(diagram, size);
            var stream = new MemoryStream();
            // The package lives on a MemoryStream, so nothing is written to disk.
            Package package = Package.Open(stream, FileMode.Create, FileAccess.ReadWrite);
            var doc = new XpsDocument(package);
            var uri = new Uri("memorystream://diagram.xps");
            doc.Uri = uri;
            // Registration lets the viewer resolve the document's parts through the memorystream
            // URI.
            PackageStore.AddPackage(uri, package);
            var writer = XpsDocument.CreateXpsDocumentWriter(doc);
            writer.Write(paginator);
            return doc;
        }
    }
}
