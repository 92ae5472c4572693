/*
 * Splits the diagram's page bounds into a grid of equal tiles, each the printable area less the
 * page margin, and serves each tile as one printed page through the WPF DocumentPaginator
 * contract. The constructor captures the bounds and builds the tile list once. GetPage turns a
 * page number, shifted by any range start from SetPageRange, into a tile, grows it by the margin,
 * moves it into diagram coordinates and renders it with CreateDrawingVisual. The paginator is also
 * its own IDocumentPaginatorSource.
 */
namespace DevExpress.Xpf.Diagram.Native {
    using DevExpress.Diagram.Core.Native;
    using DevExpress.Xpf.Diagram;
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Documents;

    internal class DiagramDocumentPaginator : DocumentPaginator, IDocumentPaginatorSource {
        private readonly DiagramControl diagram;
        /// <summary>
        /// Snapshot of the diagram's ActualPageBounds taken at construction; it is the origin for
        /// every tile and the value IsPageCountValid compares against.
        /// </summary>
        private readonly Rect LogicBounds;

        public Size PrintableArea { get; private set; }
        /// <summary>
        /// Tiles in row-major order, relative to the top-left of LogicBounds; TotalPageCount is
        /// only recomputed by the constructor and SetPageRange.
        /// </summary>
        public IEnumerable<Rect> Pages { get; set; }
        public int TotalPageCount { get; private set; }
        /// <summary>
        /// Zero-based index of the first tile to print; stays 0 unless SetPageRange is called.
        /// </summary>
        private int FromPage { get; set; }

        public DiagramDocumentPaginator(DiagramControl diagram, Size printableArea) {
            this.diagram = diagram;
            PrintableArea = printableArea;
            LogicBounds = diagram.Controller.ActualPageBounds;
            Pages = SplitToPages();
            TotalPageCount = Pages.Count();
        }

        private IEnumerable<Rect> SplitToPages() {
            var coreThickness = ((Thickness)diagram.PageMargin).ToCoreThickness();
            // Tile size is the printable area shrunk by the margin, then rounded up to whole
            // units.
            var pageSize = PrintableArea.InflateSize(coreThickness.Invert());
            pageSize = new Size(Math.Ceiling(pageSize.Width), Math.Ceiling(pageSize.Height));
            var marginSize = coreThickness.ToSize();
            var pages = new List<Rect>();

            // Example: bounds height 2000, margin height 100, tile height 950 gives ceil(1900 /
            // 950) = 2 rows; bounds no larger than the margin give no rows and an empty page list.
            int rows = (int)Math.Ceiling((LogicBounds.Height - marginSize.Height) / pageSize.Height);
            int columns = (int)Math.Ceiling((LogicBounds.Width - marginSize.Width) / pageSize.Width);

            for(int row = 0; row < rows; row++) {
                for(int column = 0; column < columns; column++) {
                    // Tiles abut with no margin between them; GetPage adds the margin back around
                    // each one.
                    Point pageLocation = new Point(column * pageSize.Width, row * pageSize.Height);
                    pages.Add(new Rect(pageLocation, pageSize));
                }
            }
            return pages;
        }

        public override bool IsPageCountValid {
            // Becomes false as soon as the diagram's page bounds differ from the snapshot, because
            // the tiles were computed from the old bounds.
            get { return LogicBounds.Equals(diagram.Controller.ActualPageBounds); }
        }
        public override int PageCount {
            get { return TotalPageCount; }
        }
        public override Size PageSize {
            // Reads and writes the diagram's own PageSize; setting it does not change
            // PrintableArea or the existing tiles.
            get { return diagram.PageSize; }
            set { diagram.PageSize = value; }
        }
        public override IDocumentPaginatorSource Source {
            get { return this; }
        }
        DocumentPaginator IDocumentPaginatorSource.DocumentPaginator {
            get { return this; }
        }
        public override DocumentPage GetPage(int pageNumber) {
            var pageIndex = FromPage + pageNumber;
            // Indexes before the first tile or past the last one return DocumentPage.Missing
            // instead of throwing.
            if(Pages.Count() <= pageIndex || pageIndex < 0) return DocumentPage.Missing;

            var coreThickness = ((Thickness)diagram.PageMargin).ToCoreThickness();
            // Growing the tile by the margin brings it back to about the printable-area size, and
            // the offset by LogicBounds' location plus the margin offset moves it from tile
            // coordinates into diagram coordinates.
            var page = Pages.ElementAt(pageIndex).InflateRect(coreThickness).OffsetRect(LogicBounds.Location.OffsetPoint(coreThickness.GetOffset()));
            var visual = diagram.CreateDrawingVisual(page);
            var pageBounds = new Rect(PrintableArea);
            // The visual is drawn from (0,0), so the content box is the page size placed at the
            // origin.
            var bounds = page.SetLocation(default(Point));
            return new DocumentPage(visual, PrintableArea, pageBounds, bounds);
        }
        /// <summary>
        /// pageFrom is one-based. Example with 6 tiles: range 2 to 4 gives count 3, FromPage 1 and
        /// TotalPageCount min(5, 3) = 3; a pageFrom past the end leaves TotalPageCount 0; pageTo
        /// less than pageFrom throws ArgumentException.
        /// </summary>
        public void SetPageRange(int pageFrom, int pageTo) {
            int count = pageTo - pageFrom + 1;
            if(count <= 0) throw new ArgumentException();
            TotalPageCount = Pages.Count();
            FromPage = Math.Min(TotalPageCount, Math.Max(0, pageFrom - 1));
            TotalPageCount = Math.Min(TotalPageCount - FromPage, count);
        }
    }
}
