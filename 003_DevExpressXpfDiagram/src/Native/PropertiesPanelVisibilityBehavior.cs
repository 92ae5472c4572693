/*
 * Keeps a docking panel's closed and auto-hidden flags in step with one public three-state
 * PropertiesPanelVisibility value, in both directions. Once the behavior is attached, one-way
 * bindings copy the panel's IsClosed and AutoHidden into two private dependency properties, and
 * their change callbacks rewrite PropertiesPanelVisibility. Changing PropertiesPanelVisibility in
 * turn sets the panel's flags. When the panel loads, the current value is pushed onto it again,
 * because changes made before attaching or before the layout exists are skipped.
 */
using DevExpress.Diagram.Core;
using DevExpress.Xpf.Docking;
using DevExpress.Mvvm.UI.Interactivity;
using DevExpress.Mvvm.UI.Native;
using System.Windows;
using System.Windows.Data;

namespace DevExpress.Xpf.Diagram.Native {
    public class PropertiesPanelVisibilityBehavior : Behavior<LayoutPanel> {
        /// <summary>
        /// Defaults to Visible, and its callback writes the value onto the attached panel.
        /// </summary>
        public static readonly DependencyProperty PropertiesPanelVisibilityProperty;
        /// <summary>
        /// Private mirrors of the panel's state, filled only by the bindings set in OnAttached.
        /// </summary>
        static readonly DependencyProperty PropertiesPaneIsClosedProperty;
        static readonly DependencyProperty PropertiesPaneIsAutoHiddenProperty;
        static PropertiesPanelVisibilityBehavior() {
            DependencyPropertyRegistrator<PropertiesPanelVisibilityBehavior>.New()
                .Register(x => x.PropertiesPanelVisibility, out PropertiesPanelVisibilityProperty, PropertiesPanelVisibility.Visible,
                (d, e) => d.OnPropertiesPanelVisibilityChanged((PropertiesPanelVisibility)e.NewValue)
            )
                .Register(x => x.PropertiesPaneIsClosed, out PropertiesPaneIsClosedProperty, false,
                (d, e) => d.OnPropertiesPaneIsClosedChanged((bool)e.NewValue)
            )
                .Register(x => x.PropertiesPaneIsAutoHidden, out PropertiesPaneIsAutoHiddenProperty, false,
                (d, e) => d.OnPropertiesPaneIsAutoHiddenChanged((bool)e.NewValue)
            );
        }

        public PropertiesPanelVisibility PropertiesPanelVisibility {
            get { return (PropertiesPanelVisibility)GetValue(PropertiesPanelVisibilityProperty); }
            set { SetValue(PropertiesPanelVisibilityProperty, value); }
        }
        bool PropertiesPaneIsClosed {
            get { return (bool)GetValue(PropertiesPaneIsClosedProperty); }
            set { SetValue(PropertiesPaneIsClosedProperty, value); }
        }
        bool PropertiesPaneIsAutoHidden {
            get { return (bool)GetValue(PropertiesPaneIsAutoHiddenProperty); }
            set { SetValue(PropertiesPaneIsAutoHiddenProperty, value); }
        }
        /// <summary>
        /// Stays null until OnAttached runs, so visibility changes made before then do nothing.
        /// </summary>
        LayoutPanel panel;
        protected override void OnAttached() {
            base.OnAttached(); 
            panel = AssociatedObject;
            // These bindings are one-way, so the panel drives the mirrors and the behavior never
            // writes them directly.
            BindingOperations.SetBinding(this, PropertiesPaneIsClosedProperty, new Binding(BaseLayoutItem.IsClosedProperty.Name) { Source = panel, Mode = BindingMode.OneWay });
            BindingOperations.SetBinding(this, PropertiesPaneIsAutoHiddenProperty, new Binding(LayoutPanel.AutoHiddenProperty.Name) { Source = panel, Mode = BindingMode.OneWay });
            panel.Loaded += Panel_Loaded;
        }
        protected override void OnDetaching() {
            base.OnDetaching();
            BindingOperations.ClearBinding(this, PropertiesPaneIsClosedProperty);
            BindingOperations.ClearBinding(this, PropertiesPaneIsAutoHiddenProperty);
            // With the bindings and the Loaded handler removed, changes on the panel no longer
            // update PropertiesPanelVisibility.
            panel.Loaded -= Panel_Loaded;
        }
        void Panel_Loaded(object sender, RoutedEventArgs e) {
            // Reapplies the value that the guard in OnPropertiesPanelVisibilityChanged may have
            // skipped while no layout root existed.
            OnPropertiesPanelVisibilityChanged(PropertiesPanelVisibility);
        }
        void OnPropertiesPaneIsClosedChanged(bool newState) {
            // Any change of the closed flag maps straight to Closed or Visible, without looking at
            // auto-hide.
            PropertiesPanelVisibility = newState ? PropertiesPanelVisibility.Closed : PropertiesPanelVisibility.Visible;
        }
        /// <summary>
        /// Clearing auto-hide maps to Closed when the panel was closed in the same step, else to Visible.
        /// </summary>
        void OnPropertiesPaneIsAutoHiddenChanged(bool newState) {
            // For example, AutoHidden true gives Collapsed whatever IsClosed is, and AutoHidden
            // false with IsClosed true gives Closed.
            PropertiesPanelVisibility = newState ? PropertiesPanelVisibility.Collapsed : PropertiesPaneIsClosed ? PropertiesPanelVisibility.Closed : PropertiesPanelVisibility.Visible;
        }
        void OnPropertiesPanelVisibilityChanged(PropertiesPanelVisibility newVisibility) {
            // Skips the update when no panel is attached, or when a dock layout manager is found
            // but has no LayoutRoot yet. With no manager at all, the flags are still set.
            if(panel == null || (LayoutItemsHelper.GetDockLayoutManager(panel) != null && LayoutItemsHelper.GetDockLayoutManager(panel).LayoutRoot == null))
                return;
            switch(newVisibility) {
                case PropertiesPanelVisibility.Visible:
                    // Each case writes both flags, so this method never leaves the panel both
                    // closed and auto-hidden. The bindings may feed each write back through the
                    // mirror callbacks, where the AutoHidden write, made second, settles the final
                    // value.
                    panel.Closed = false;
                    panel.AutoHidden = false;
                    break;
                case PropertiesPanelVisibility.Collapsed:
                    panel.Closed = false;
                    panel.AutoHidden = true;
                    break;
                case PropertiesPanelVisibility.Closed:
                    panel.Closed = true;
                    panel.AutoHidden = false;
                    break;
            }
        }
    }
}
