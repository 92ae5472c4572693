/*
 * Keeps a report designer diagram root's page settings, margins and snapping options in step with
 * one another and with the diagram surface. Each dependency property has a change callback. Paper
 * kind, orientation, page width and height are folded into an immutable Page value, and each new
 * Page is spread back into the separate properties. Margin changes are clamped to the minimum
 * heights of the top and bottom margin bands, and those band heights are updated to match. The
 * diagram's padding, page width, grid size and snapping flags follow from these values, and
 * UpdateDpi rebinds the unit-converted values when the DPI changes.
 */
using System;
using System.Drawing.Printing;
using System.Linq;
using System.Windows;
using DevExpress.Diagram.Core;
using DevExpress.Mvvm.Native;
using DevExpress.Mvvm.UI.Native;
using DevExpress.Xpf.Diagram;
using DevExpress.Xpf.Reports.UserDesigner.Native;
using DevExpress.XtraPrinting;
using DevExpress.XtraReports.UI;
using System.Windows.Data;
using SnappingMode = DevExpress.XtraReports.UI.SnappingMode;

namespace DevExpress.Xpf.Reports.UserDesigner.XRDiagram.Layout {
    public sealed class RootLayoutProperties : LayoutProperties<XRDiagramRoot> {
        public static readonly DependencyProperty PageProperty;
        public static readonly DependencyProperty PaperKindProperty;
        public static readonly DependencyProperty LandscapeProperty;
        public static readonly DependencyProperty PageWidthFProperty;
        public static readonly DependencyProperty PageHeightFProperty;
        public static readonly DependencyProperty PageWidthProperty;
        public static readonly DependencyProperty PageMarginFProperty;
        public static readonly DependencyProperty PageMarginProperty;
        public static readonly DependencyProperty SnapToGridProperty;
        public static readonly DependencyProperty SnappingModeProperty;
        public static readonly DependencyProperty SnapGridSizeProperty;
        public static readonly DependencyProperty RollPaperProperty;
        /// <summary>
        /// While true, OnMarginsFChanged still clamps the margins but leaves the margin band
        /// heights alone; it is set only around copying margins from the report object.
        /// </summary>
        bool suppressBandsResizing;
        /// <summary>
        /// Null until the first UpdateDpi call; while true, UpdateDiagramPageSize returns without
        /// resizing the diagram.
        /// </summary>
        bool? suppressLayoutUpdate;
        public Page Page {
            get { return (Page)GetValue(PageProperty); }
            set { SetValue(PageProperty, value); }
        }
        public PaperKind PaperKind {
            get { return (PaperKind)GetValue(PaperKindProperty); }
            set { SetValue(PaperKindProperty, value); }
        }
        public bool Landscape {
            get { return (bool)GetValue(LandscapeProperty); }
            set { SetValue(LandscapeProperty, value); }
        }
        public int PageWidthF {
            get { return (int)GetValue(PageWidthFProperty); }
            set { SetValue(PageWidthFProperty, value); }
        }
        public int PageHeightF {
            get { return (int)GetValue(PageHeightFProperty); }
            set { SetValue(PageHeightFProperty, value); }
        }
        public double PageWidth {
            get { return (double)GetValue(PageWidthProperty); }
            set { SetValue(PageWidthProperty, value); }
        }
        public Margins PageMarginF {
            get { return (Margins)GetValue(PageMarginFProperty); }
            set { SetValue(PageMarginFProperty, value); }
        }
        public Thickness PageMargin {
            get { return (Thickness)GetValue(PageMarginProperty); }
            set { SetValue(PageMarginProperty, value); }
        }
        public bool SnapToGrid {
            get { return (bool)GetValue(SnapToGridProperty); }
            set { SetValue(SnapToGridProperty, value); }
        }
        public SnappingMode SnappingMode {
            get { return (SnappingMode)GetValue(SnappingModeProperty); }
            set { SetValue(SnappingModeProperty, value); }
        }
        public float SnapGridSize {
            get { return (float)GetValue(SnapGridSizeProperty); }
            set { SetValue(SnapGridSizeProperty, value); }
        }
        public bool RollPaper {
            get { return (bool)GetValue(RollPaperProperty); }
            set { SetValue(RollPaperProperty, value); }
        }
        static RootLayoutProperties() {
            var registrator = DependencyPropertyRegistrator<RootLayoutProperties>.New();
            // A new Page pushes its paper kind and sizes into the separate properties, whose own
            // callbacks build Pages from them again.
            registrator.Register(d => d.Page, out PageProperty, Page.Default, d => {
                d.PaperKind = d.Page.PaperKind;
                d.PageWidthF = d.Page.PageWidth;
                d.PageHeightF = d.Page.PageHeight;
            });
            registrator.Register(d => d.PaperKind, out PaperKindProperty, PaperKind.Letter, (d, o, n) => d.OnPaperKindChanged(o, n));
            registrator.Register(d => d.Landscape, out LandscapeProperty, false, (d, o, n) => d.OnLandscapeChanged(o, n));
            registrator.Register(d => d.PageWidthF, out PageWidthFProperty, 0, (d, oldValue, newValue) => d.OnPageWidthFChanged(oldValue, newValue));
            registrator.Register(d => d.PageHeightF, out PageHeightFProperty, 0, (d, _, value) => d.Page = d.Page.SetPageHeight(value));
            registrator.Register(d => d.PageWidth, out PageWidthProperty, (double)BoundsConverter.ToDouble(Page.Default.PageWidth, 100), d => d.UpdateDiagramPageSize());
            registrator.Register(d => d.PageMarginF, out PageMarginFProperty, new Margins(0, 0, 0, 0), (d, o, n) => d.OnMarginsFChanged(o, n));
            registrator.Register(d => d.PageMargin, out PageMarginProperty, new Thickness(), d => d.OnPageMarginChanged());
            registrator.Register(d => d.SnapToGrid, out SnapToGridProperty, false, d => d.OnSnapToGridChanged());
            registrator.Register(d => d.SnappingMode, out SnappingModeProperty, SnappingMode.SnapLines, d => d.OnSnapToGridChanged());
            registrator.Register(d => d.SnapGridSize, out SnapGridSizeProperty, 12.5f, d => d.OnSnapGridSizeChanged());
            registrator.Register(d => d.RollPaper, out RollPaperProperty, false);
        }
        public RootLayoutProperties(XRDiagramRoot item) : base(item) { }
        protected override void UpdateDpi(float oldDpi, float newDpi) {
            // On the first call the field is null, so it becomes false; on later calls it becomes
            // true, and page resizes caused by the rebinding below are skipped.
            suppressLayoutUpdate = suppressLayoutUpdate.HasValue;
            Page = Page.SetDpi(newDpi);
            // The binding is rebuilt so the double-valued PageWidth follows PageWidthF at the new
            // DPI, and PageMargin does the same from PageMarginF on the next line.
            DpiBinder.BindInt(this, PageWidthProperty, PageWidthFProperty, newDpi);
            DpiBinder.BindMargins(this, PageMarginProperty, PageMarginFProperty, newDpi);
            PageWidthF = Page.PageWidth;
            // The grid size is rescaled from the old DPI to the new one, so 12.5 at 100 DPI
            // becomes 37.5 at 300 DPI.
            SnapGridSize = GraphicsUnitConverter.Convert(SnapGridSize, oldDpi, newDpi);
            ((XtraReportDiagramItem)Item).XRObject.Do(x => {
                suppressBandsResizing = true;
                PageMarginF = x.Margins;
                suppressBandsResizing = false;
            });
            if(suppressLayoutUpdate == true) {
                UpdateDiagramPageSize();
                suppressLayoutUpdate = false;
            }
        }
        void OnPageWidthFChanged(int oldValue, int newValue) {
            ((XtraReportDiagramItem)Item).XRObject.Do(x => {
                // Reloading the margins here must neither resize the diagram page nor change the
                // margin bands.
                suppressLayoutUpdate = true;
                suppressBandsResizing = true;
                PageMarginF = x.Margins;
                suppressBandsResizing = false;
                suppressLayoutUpdate = false;
            });
            Page = Page.SetPageWidth(newValue);
        }
        void OnMarginsFChanged(Margins o, Margins n) {
            // Top and bottom are raised to at least the margin band's minimum resizing height,
            // converted with BoundsConverter.ToFloat at the item's DPI and rounded. If the band is
            // absent, that minimum is 0. For example, a band minimum of 30 and a top margin of 20
            // give 30. Left and right are kept as they are.
            var validMargins = new Margins {
                Left = PageMarginF.Left,
                Top = (int)Math.Max(Math.Round(BoundsConverter.ToFloat(GetBandItem(BandKind.TopMargin).Return(x => x.Controller.GetMinResizingSize(Sides.Bottom).GetValueOrDefault().Height, () => 0d), Item.GetDpi())), PageMarginF.Top),
                Right = PageMarginF.Right,
                Bottom = (int)Math.Max(Math.Round(BoundsConverter.ToFloat(GetBandItem(BandKind.BottomMargin).Return(x => x.Controller.GetMinResizingSize(Sides.Bottom).GetValueOrDefault().Height, () => 0d), Item.GetDpi())), PageMarginF.Bottom)
            };
            if(!suppressBandsResizing) {
                // GetBandItem returns null for a missing band, so Do skips that band.
                GetBandItem(BandKind.TopMargin).Do(x => {
                    x.LayoutProperties.BandHeightF = validMargins.Top;
                });
                GetBandItem(BandKind.BottomMargin).Do(x => {
                    x.LayoutProperties.BandHeightF = validMargins.Bottom;
                });
            }
            // Writing the corrected margins runs this callback again; the second pass finds them
            // already valid, which ends the recursion. The PageMargin binding is cleared for the
            // write and then restored at the current DPI.
            if(!PageMarginF.Equals(validMargins)) {
                BindingOperations.ClearBinding(this, PageMarginProperty);
                PageMarginF = validMargins;
                DpiBinder.BindMargins(this, PageMarginProperty, PageMarginFProperty, Item.GetDpi());
            }
        }
        void OnPageMarginChanged() {
            // Only the horizontal margins become diagram padding; the top and bottom margins are
            // handled by the margin bands.
            Item.Diagram.LeftPadding = PageMargin.Left;
            Item.Diagram.RightPadding = PageMargin.Right;
            UpdateDiagramPageSize();
        }
        void OnPaperKindChanged(PaperKind old, PaperKind newValue) {
            Page = Page.SetPaperKind(newValue);
        }
        void OnLandscapeChanged(bool old, bool newValue) {
            Page = Page.SetLandscape(newValue);
        }
        void OnSnapGridSizeChanged() {
            // The grid is square, with SnapGridSize converted to diagram units at the item's DPI.
            Size size = new Size(BoundsConverter.ToDouble(SnapGridSize, Item.GetDpi()), BoundsConverter.ToDouble(SnapGridSize, Item.GetDpi()));
            Item.GetDiagram().GridSize = size;
        }
        void UpdateDiagramPageSize() {
            if(suppressLayoutUpdate != null && suppressLayoutUpdate.Value) return;
            // Only the width changes: it is the page width minus the left margin, floored at 0, so
            // 816 and 96 give 720. The diagram's current height is kept.
            Item.Diagram.PageSize = new Size(Math.Max(0, PageWidth - PageMargin.Left), Item.Diagram.PageSize.Height);
        }
        void OnSnapToGridChanged() {
            // Grid snapping needs both SnapToGrid and the SnapToGrid mode, while item snapping
            // depends only on the mode being SnapLines.
            Item.Diagram.SnapToGrid = SnapToGrid && SnappingMode == SnappingMode.SnapToGrid;
            Item.Diagram.SnapToItems = SnappingMode == SnappingMode.SnapLines;
        }
        /// <summary>
        /// Returns the first band of the given kind, or null if the root has none.
        /// </summary>
        BandDiagramItem GetBandItem(BandKind bandKind) {
            return Item.Items.OfType<BandDiagramItem>().FirstOrDefault(x => x.BandKind == bandKind);
        }
    }
}
