/*
 * Keeps the layout state of report diagram items, held as dependency properties, in step with the
 * report bands behind them. A generic base holds the diagram item and passes DPI changes from the
 * explicit ILayoutProperties method to each subclass. For bands, a float height and a DPI-scaled
 * double height are bound together. A change to the float height raises it to at least the item's
 * minimum resizing height, and for top and bottom margin bands it is also written into the root
 * item's page margins. A level change moves the band item inside its owning container under a
 * static lock, then restores the group and detail-report levels recorded before the move.
 */
using System;
using System.Drawing;
using System.Drawing.Printing;
using System.Linq;
using System.Linq.Expressions;
using System.Windows;
using DevExpress.Data;
using DevExpress.Diagram.Core.Native;
using DevExpress.Mvvm.Native;
using DevExpress.Mvvm.UI;
using DevExpress.Xpf.Diagram;
using DevExpress.Mvvm.UI.Native;
using DevExpress.Xpf.Reports.UserDesigner.Helpers;
using DevExpress.Xpf.Reports.UserDesigner.Native;
using DevExpress.XtraPrinting;
using DevExpress.XtraPrinting.Native;
using DevExpress.XtraReports.UI;

namespace DevExpress.Xpf.Reports.UserDesigner.XRDiagram.Layout {
    /// <summary>
    /// Holds the diagram item these properties belong to; subclasses react to DPI changes through
    /// UpdateDpi.
    /// </summary>
    public abstract class LayoutProperties<TDiagramItem> : DependencyObject, ILayoutProperties where TDiagramItem : DiagramItem {
        protected readonly TDiagramItem Item;
        public LayoutProperties(TDiagramItem item) {
            Item = item;
        }
        /// <summary>
        /// Explicit implementation, so callers outside the hierarchy reach the protected abstract
        /// UpdateDpi only through ILayoutProperties.
        /// </summary>
        void ILayoutProperties.UpdateDpi(float oldDpi, float newDpi) {
            UpdateDpi(oldDpi, newDpi);
        }
        protected abstract void UpdateDpi(float oldDpi, float newDpi);
    }

    public sealed class BandLayoutProperties : LayoutProperties<BandDiagramItem> {
        public static readonly DependencyProperty LevelProperty, BandHeightFProperty, BandHeightProperty;

        /// <summary>
        /// Kinds whose band carries a Level; GetBandsToUpdate filters on these, which keeps
        /// GetBandLevel and SetBandLevel from reaching their NotSupportedException.
        /// </summary>
        internal static readonly System.Collections.Generic.IEnumerable<BandKind> LeveledBandKinds = new[]
        { BandKind.GroupHeader, BandKind.GroupFooter, BandKind.DetailReport };

        /// <summary>
        /// Registers Level (default 0), BandHeightF (0f) and BandHeight (0.0), each with its own
        /// change callback.
        /// </summary>
        static BandLayoutProperties() {
            DependencyPropertyRegistrator<BandLayoutProperties>.New()
                .Register(d => d.Level, out LevelProperty, 0, d => d.OnBandLevelChanged())
                .Register(d => d.BandHeightF, out BandHeightFProperty, 0f, (d, o, e) => d.OnBandHeightFChanged(o, e))
                .Register(d => d.BandHeight, out BandHeightProperty, 0.0, d => {
                    // A BandHeight change asks for a new layout for every band kind except
                    // DetailReport.
                    if(d.Item.BandKind != BandKind.DetailReport)
                        d.Item.NotifyLayoutChanged();
                });
        }

        public BandLayoutProperties(BandDiagramItem item) : base(item) { }
        protected override void UpdateDpi(float oldDpi, float newDpi) {
            // Rebinds BandHeight to BandHeightF at the new dpi, then reloads BandHeightF from the
            // band's HeightF when the band object is present, so the DPI-scaled height is
            // recomputed.
            DpiBinder.BindFloat(this, BandHeightProperty, BandHeightFProperty, newDpi);
            Item.XRObject.Do(x => BandHeightF = x.HeightF);
        }
        void OnBandHeightFChanged(float old, float newValue) {
            // Without an XRDiagramControl root report item there are no page margins or minimum
            // size to check, so nothing is done.
            var reportItem = (Item.GetDiagram() as XRDiagramControl).With(x => x.RootItem);
            if(reportItem == null) return;
            // Takes the larger of the controller's minimum bottom-resize height (0 when none),
            // converted to float units at the item's dpi, and the current height; e.g. minimum 30
            // with height 20 gives 30, and height 50 gives 50.
            float minHeight = Math.Max(reportItem.Return(x => BoundsConverter.ToFloat(Item.Controller.GetMinResizingSize(DevExpress.Diagram.Core.Sides.Bottom).GetValueOrDefault().Height, XRDiagramItemBase.GetDpi(Item)), () => 0f), BandHeightF);
            // A margin band's height becomes the matching page margin, rounded to int: a top
            // margin band of 49.6 sets Top to 50, and the other three sides are kept.
            if(Item.BandKind == BandKind.TopMargin || Item.BandKind == BandKind.BottomMargin) {
                var newMargins = new Margins {
                    Left = reportItem.LayoutProperties.PageMarginF.Left,
                    Top = Item.BandKind == BandKind.TopMargin ? (int)Math.Round(minHeight) : reportItem.LayoutProperties.PageMarginF.Top,
                    Right = reportItem.LayoutProperties.PageMarginF.Right,
                    Bottom = Item.BandKind == BandKind.BottomMargin ? (int)Math.Round(minHeight) : reportItem.LayoutProperties.PageMarginF.Bottom
                };
                // Margins are written only when they differ; the PageMargin binding is removed,
                // the float margins set, then the binding restored at the item's dpi.
                if(!reportItem.LayoutProperties.PageMarginF.Equals(newMargins)) {
                    System.Windows.Data.BindingOperations.ClearBinding(reportItem.LayoutProperties, RootLayoutProperties.PageMarginProperty);
                    reportItem.LayoutProperties.PageMarginF = new Margins {
                        Left = reportItem.LayoutProperties.PageMarginF.Left,
                        Top = Item.BandKind == BandKind.TopMargin ? (int)Math.Round(minHeight) : reportItem.LayoutProperties.PageMarginF.Top,
                        Right = reportItem.LayoutProperties.PageMarginF.Right,
                        Bottom = Item.BandKind == BandKind.BottomMargin ? (int)Math.Round(minHeight) : reportItem.LayoutProperties.PageMarginF.Bottom
                    };
                    DpiBinder.BindMargins(reportItem.LayoutProperties, RootLayoutProperties.PageMarginProperty, RootLayoutProperties.PageMarginFProperty, XRDiagramItemBase.GetDpi(Item));
                }
            }
            // Same unbind, set and rebind pattern for the band's own height; setting BandHeightF
            // runs this handler again, where minHeight then equals the height and the branch is
            // skipped.
            if(BandHeightF != minHeight) {
                System.Windows.Data.BindingOperations.ClearBinding(this, BandHeightProperty);
                BandHeightF = minHeight;
                DpiBinder.BindFloat(this, BandHeightProperty, BandHeightFProperty, XRDiagramItemBase.GetDpi(Item));
            }
        }
        void OnBandLevelChanged() {
            Action notifyItemLayoutChanged = null;
            {
                var owner = Item.Owner() as DiagramContainerBase;
                // With no container owner or no report on the band, the method returns before any
                // layout notification.
                if(owner == null || Item.XRObject.Report == null) return;
                // Forces Level to the band's actual level; the write runs this handler again.
                if(Level != GetBandLevel(Item.XRObject)) Level = GetBandLevel(Item.XRObject);
                // Target position comes from the report's band ordering; the item is moved only
                // when it is elsewhere and the static lock, shared by all band items, is free, so
                // level writes made during the move do not start a second move.
                int newIndex = BandsOrderingHelper.GetOrderedBandIndex(Item.XRObject.Report, Item.XRObject);
                if(newIndex != owner.Items.IndexOf(Item) && !locker.IsLocked) {
                    locker.DoLockedAction(notifyItemLayoutChanged ?? (notifyItemLayoutChanged = () => {
                        var diagram = Item.GetDiagram();
                        // Records the level of every leveled band in the diagram before the move,
                        // so any level changes made while moving can be undone afterwards.
                        var bandLevels = new System.Collections.Generic.Dictionary<Band, int>();
                        var affectedBandItems = GetBandsToUpdate((XtraReportDiagramItem)diagram.RootItem, x => true);
                        affectedBandItems.ForEach(x => bandLevels[x.XRObject] = GetBandLevel(x.XRObject));
                        // Root report changes are bracketed by BeginInit and EndInit around the
                        // move and the level restore.
                        Item.XRObject.RootReport.BeginInit();
                        owner.Items.Move(owner.Items.IndexOf(Item), newIndex);
                        Level = GetBandLevel(Item.XRObject);
                        // Puts each recorded level back on its band, then copies it into that
                        // item's Level property.
                        affectedBandItems.ForEach(x => {
                            SetBandLevel(x.XRObject, bandLevels[x.XRObject]);
                            UpdateLevel(x);
                        });
                        Item.XRObject.RootReport.EndInit();
                    }));
                }
            }
            // No layout notification is sent while the root report is still loading.
            if(!Item.XRObject.RootReport.ReportIsLoading) {
                Item.NotifyLayoutChanged();
            }
        }
        void UpdateLevel(BandDiagramItem item) {
            // Any band that is not a GroupBand is cast to DetailReportBand, so only items of
            // leveled kinds may be passed.
            int level = item.XRObject is GroupBand ? ((GroupBand)item.XRObject).Level : ((DetailReportBand)item.XRObject).Level;
            if(item.LayoutProperties.Level != level)
                item.LayoutProperties.Level = level;
        }

        /// <summary>
        /// Every band item under the root report, the root itself excluded, whose kind is leveled
        /// and which passes the predicate.
        /// </summary>
        static System.Collections.Generic.IEnumerable<BandDiagramItem> GetBandsToUpdate(XtraReportDiagramItem rootReportItem, Func<BandDiagramItem, bool> bandsEvaluator) {
            return rootReportItem.GetSelfAndChildren().Except(rootReportItem.Yield()).OfType<BandDiagramItem>()
                .Where(b => LeveledBandKinds.Contains(b.BandKind) &&  bandsEvaluator(b));
        }
        internal static int GetBandLevel(DevExpress.XtraReports.UI.Band x) {
            if(x is GroupBand) return ((GroupBand)x).Level;
            if(x is DetailReportBand) return ((DetailReportBand)x).Level;
            throw new NotSupportedException();
        }
        static void SetBandLevel(DevExpress.XtraReports.UI.Band band, int level) {
            if(band is GroupBand) ((GroupBand)band).Level = level;
            else if(band is DetailReportBand) ((DetailReportBand)band).Level = level;
            else throw new NotSupportedException();
        }
        BandDiagramItem GetDiagramItem(DevExpress.XtraReports.UI.Band band) {
            // Maps a band to its diagram model through the root item's factory; With yields null
            // when the root is not an XtraReportDiagramItem.
            return (BandDiagramItem)(Item.GetDiagram().RootItem as XtraReportDiagramItem).With(x => x.Factory.GetModel(band));
        }
        public int Level {
            get { return (int)GetValue(LevelProperty); }
            set { SetValue(LevelProperty, value); }
        }
        public float BandHeightF {
            get { return (float)GetValue(BandHeightFProperty); }
            set { SetValue(BandHeightFProperty, value); }
        }
        public double BandHeight {
            get { return (double)GetValue(BandHeightProperty); }
            set { SetValue(BandHeightProperty, value); }
        }

        /// <summary>
        /// Static, so one lock is shared by every BandLayoutProperties instance.
        /// </summary>
        static readonly DevExpress.Xpf.Core.Locker locker = new DevExpress.Xpf.Core.Locker();
    }

    /// <summary>
    /// Sends every layout call for DetailReport bands to the stack behavior and for every other
    /// band kind to the container behavior; UpdateLayout acts only for DetailReport bands.
    /// </summary>
    internal sealed class BandLayoutBehavior : DevExpress.Diagram.Core.InteractiveLayout.ILayoutBehavior<BandDiagramItem> {
        static readonly DevExpress.Diagram.Core.InteractiveLayout.ILayoutBehavior<DevExpress.Diagram.Core.Native.IDiagramStack> stackLayoutBehavior =
            new DevExpress.Diagram.Core.InteractiveLayout.Native.StackLayoutBehavior(_ => false);
        static readonly DevExpress.Diagram.Core.InteractiveLayout.ILayoutBehavior<DevExpress.Diagram.Core.IDiagramContainer> containerLayoutBehavior =
            new DevExpress.Diagram.Core.InteractiveLayout.Native.ContainerLayoutBehavior();


        void DevExpress.Diagram.Core.InteractiveLayout.ILayoutBehavior<BandDiagramItem>.UpdateLayout(BandDiagramItem item) {
            if(item.BandKind == BandKind.DetailReport)
                stackLayoutBehavior.UpdateLayout(item);
        }
        DevExpress.Diagram.Core.InteractiveLayout.ItemBoundsInfo DevExpress.Diagram.Core.InteractiveLayout.ILayoutBehavior<BandDiagramItem>.MeasureBounds(BandDiagramItem item, DevExpress.Diagram.Core.InteractiveLayout.IDesiredDiagram desiredDiagram) {
            return item.BandKind != BandKind.DetailReport ? containerLayoutBehavior.MeasureBounds(item, desiredDiagram) : stackLayoutBehavior.MeasureBounds(item, desiredDiagram);
        }
        DevExpress.Diagram.Core.InteractiveLayout.IMeasureInfo DevExpress.Diagram.Core.InteractiveLayout.ILayoutBehavior<BandDiagramItem>.MeasureInfo(BandDiagramItem item, DevExpress.Diagram.Core.InteractiveLayout.ItemBoundsInfo info, DevExpress.Diagram.Core.InteractiveLayout.IDesiredDiagram desiredDiagram) {
            return item.BandKind != BandKind.DetailReport ? containerLayoutBehavior.MeasureInfo(item, info, desiredDiagram) : stackLayoutBehavior.MeasureInfo(item, info, desiredDiagram);
        }
        DevExpress.Diagram.Core.InteractiveLayout.ItemsAdjustment DevExpress.Diagram.Core.InteractiveLayout.ILayoutBehavior<BandDiagramItem>.ArrangeNestedItems(BandDiagramItem item, DevExpress.Diagram.Core.InteractiveLayout.ItemAdjustmentInfo info, DevExpress.Diagram.Core.InteractiveLayout.IMeasuredDiagram measuredDiagram) {
            return item.BandKind != BandKind.DetailReport ? containerLayoutBehavior.ArrangeNestedItems(item, info, measuredDiagram) : stackLayoutBehavior.ArrangeNestedItems(item, info, measuredDiagram);
        }
        Rect DevExpress.Diagram.Core.InteractiveLayout.ILayoutBehavior<BandDiagramItem>.GetMaxChildBounds(BandDiagramItem item, DevExpress.Diagram.Core.IDiagramItem child, DevExpress.Diagram.Core.Side side, DevExpress.Diagram.Core.InteractiveLayout.IMeasuredDiagram measuredDiagram) {
            return item.BandKind != BandKind.DetailReport ? containerLayoutBehavior.GetMaxChildBounds(item, child, side, measuredDiagram) : stackLayoutBehavior.GetMaxChildBounds(item, child, side, measuredDiagram);
        }
        System.Windows.Size? DevExpress.Diagram.Core.InteractiveLayout.ILayoutBehavior<BandDiagramItem>.GetMinResizingSize(BandDiagramItem item, DevExpress.Diagram.Core.Sides sides) {
            return item.BandKind != BandKind.DetailReport ? containerLayoutBehavior.GetMinResizingSize(item, sides) : stackLayoutBehavior.GetMinResizingSize(item, sides);
        }
    }
}
