/*
 * Attached to a Border, this paints the border's background with the color an edit unit describes,
 * resolved against the palette of the attached diagram's theme, and opens a popup on mouse press.
 * Setting Diagram rebinds Theme to that diagram's Theme. Changes to ColorEditUnit or Theme repaint
 * the border. EditablePropertyName is a plain property, so changing it alone does not repaint.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Input;
using System.Windows.Media;
using DevExpress.Diagram.Core;
using DevExpress.Diagram.Core.Native;
using DevExpress.Internal;
using DevExpress.Mvvm.UI.Interactivity;
using DevExpress.Mvvm.UI.Native;
using DevExpress.Diagram.Core.Themes;
using DevExpress.Xpf.Editors.Native;
namespace DevExpress.Xpf.Diagram.Native {
	public class ColorViewerBehavior : Behavior<Border> {
		public static readonly DependencyProperty ColorEditUnitProperty;
		public static readonly DependencyProperty DiagramProperty;
		public static readonly DependencyProperty ThemeProperty;
		public static readonly DependencyProperty IsPopupOpenProperty;
		static ColorViewerBehavior() {
			// The ColorEditUnit and Theme callbacks both repaint. IsPopupOpen has no callback and
			// defaults to false.
			DependencyPropertyRegistrator<ColorViewerBehavior>.New()
				.Register(x => x.ColorEditUnit, out ColorEditUnitProperty, null, (d, e) => d.UpdateColor())
				.Register(x => x.Diagram, out DiagramProperty, null, (d, e) => d.OnDiagramChanged())
				.Register(x => x.Theme, out ThemeProperty, null, (d, e) => d.UpdateColor())
				.Register(x => x.IsPopupOpen, out IsPopupOpenProperty, false);
		}
		public DiagramItemEditUnit ColorEditUnit { get { return (DiagramItemEditUnit)GetValue(ColorEditUnitProperty); } set { SetValue(ColorEditUnitProperty, value); } }
		public DiagramControl Diagram { get { return (DiagramControl)GetValue(DiagramProperty); } set { SetValue(DiagramProperty, value); } }
		public DiagramTheme Theme { get { return (DiagramTheme)GetValue(ThemeProperty); } set { SetValue(ThemeProperty, value); } }
		public bool IsPopupOpen { get { return (bool)GetValue(IsPopupOpenProperty); } set { SetValue(IsPopupOpenProperty, value); } }
		public string EditablePropertyName { get; set; }
		protected override void OnAttached() {
			base.OnAttached();
			AssociatedObject.MouseDown += AssociatedObject_MouseDown;
			// Paints once on attach, because callbacks that fired before a border was attached
			// returned early from UpdateColor.
			UpdateColor();
		}
		void AssociatedObject_MouseDown(object sender, MouseButtonEventArgs e) {
			IsPopupOpen = true;
		}
		protected override void OnDetaching() {
			AssociatedObject.MouseDown -= AssociatedObject_MouseDown;
			base.OnDetaching();
		}
		void UpdateColor() {
			// Without a border there is nothing to paint, and without a diagram there is no
			// palette to resolve against, so the current background is left as it is.
			if(AssociatedObject == null || Diagram == null) return;
			var color = DiagramItemStyleHelper.GetColorByEditUnit(ColorEditUnit, EditablePropertyName, Diagram.Theme.With(x => x.ColorPalette));
			// A color with no platform equivalent (null) yields a transparent brush rather than no
			// brush.
			AssociatedObject.Background = new SolidColorBrush(color.ToPlatformColor() ?? Colors.Transparent);
		}
		void OnDiagramChanged() {
			// Clears the old binding first so Theme stops following any earlier diagram. When
			// Diagram becomes null, Theme stays unbound.
			BindingOperations.ClearBinding(this, ThemeProperty);
				if(Diagram != null)
					BindingOperations.SetBinding(this, ThemeProperty,
						new Binding(DiagramControl.ThemeProperty.Name) { Source = Diagram });
		}
		void OnThemeChanged(object sender, EventArgs args) {
			UpdateColor();
		}
	}
}
