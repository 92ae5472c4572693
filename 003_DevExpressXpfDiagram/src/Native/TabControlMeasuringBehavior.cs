/*
 * Sizes a DXTabControl to fit its largest tab and then shows a chosen default tab. Once the
 * control has loaded, the behavior selects each tab in turn through dispatcher callbacks and
 * raises MinWidth and MinHeight to the largest ActualWidth and ActualHeight seen, keeping the
 * selected content Hidden meanwhile. After the last tab it switches content to Visible and selects
 * the tab whose Name parses to DefaultTab, or else the first tab.
 */
namespace DevExpress.Xpf.Diagram.Native {
    using System;
    using System.Windows;
    using DevExpress.Diagram.Core;
    using DevExpress.Internal;
    using DevExpress.Xpf.Core;
    using DevExpress.Mvvm.UI.Interactivity;

    public class TabControlMeasuringBehavior : Behavior<DXTabControl> {
        public PageSetupTabs DefaultTab {
            get { return (PageSetupTabs)GetValue(DefaultTabProperty); }
            set { SetValue(DefaultTabProperty, value); }
        }
        public static readonly DependencyProperty DefaultTabProperty = DependencyProperty.Register(
            "DefaultTab",
            typeof(PageSetupTabs),
            typeof(TabControlMeasuringBehavior),
            new PropertyMetadata(PageSetupTabs.PageSize));

        /// <summary>
        /// Hidden during measuring, so each tab still takes part in layout without being seen. The
        /// SelectionChanged handler applies this value to newly selected content.
        /// </summary>
        private Visibility contentVisibility = Visibility.Hidden;
        protected override void OnAttached()
        {
            base.OnAttached();
            // Starts at the first tab, so measuring walks every item from index 0 upward.
            AssociatedObject.SelectedIndex = 0;
            AssociatedObject.Loaded += TabControl_Loaded;
            AssociatedObject.SelectionChanged += TabControl_SelectionChanged;
        }

        protected override void OnDetaching() {
            AssociatedObject.Loaded -= TabControl_Loaded;
            AssociatedObject.SelectionChanged -= TabControl_SelectionChanged;
            base.OnDetaching();
        }
        private void TabControl_SelectionChanged(object sender, TabControlSelectionChangedEventArgs e) {
            AssociatedObject.Do(tabControl => { (tabControl.SelectedItemContent as UIElement).Do(content => { content.Visibility = contentVisibility; }); });
        }
        private void TabControl_Loaded(object sender, RoutedEventArgs e) {
            MeasureNextItem();
        }
        private void MeasureNextItem() {
            Action measure = null;
            if (AssociatedObject.SelectedIndex < AssociatedObject.Items.Count) {
                measure = () =>
                {
                    var tabControl = AssociatedObject;
                    tabControl.SelectedIndex = tabControl.SelectedIndex + 1;
                    // Minimums only grow: an ActualHeight of 300 over a MinHeight of 250 sets 300,
                    // and a later 280 leaves it at 300.
                    if (AssociatedObject.ActualHeight > AssociatedObject.MinHeight)
                        AssociatedObject.MinHeight = AssociatedObject.ActualHeight;
                    if (AssociatedObject.ActualWidth > AssociatedObject.MinWidth)
                        AssociatedObject.MinWidth = AssociatedObject.ActualWidth;
                    MeasureNextItem();
                };
                // Queued at Render priority instead of running inline, which gives the control a
                // layout pass between selections before the next size is read.
                this.AssociatedObject.Dispatcher.BeginInvoke(measure, System.Windows.Threading.DispatcherPriority.Render);
            }
            else
            {
                contentVisibility = Visibility.Visible;
                AssociatedObject.SelectedItem = FindItem();
            }
        }
        private object FindItem()
        {
            foreach (DXTabItem each in AssociatedObject.Items) {
                PageSetupTabs tab;
                // Every item must be a DXTabItem for the foreach cast. Enum.TryParse here is
                // case-sensitive, so a tab's Name must spell a PageSetupTabs member exactly; with
                // no match, the first item is chosen.
                if(Enum.TryParse(each.Name, out tab) && tab == DefaultTab)
                    return each;
            }
            return AssociatedObject.Items[0];
        }
    }
}
