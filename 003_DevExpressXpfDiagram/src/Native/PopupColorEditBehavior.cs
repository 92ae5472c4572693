/*
 * Keeps an ExtendedColorEdit popup in step with a diagram item color held as a
 * DiagramItemEditUnit. Attaching binds Diagram and LastAppliedColor from the editor, and Diagram
 * in turn binds Theme, whose palette is pushed into the editor. When the user applies a color, it
 * becomes EditorColor. That value is copied to DiagramColor, which binds two-way by default and so
 * flows to the bound source, and is then shown again in the editor. An outside change to
 * DiagramColor only refreshes the editor.
 */
using System.Windows;
using System.Windows.Data;
using System.Windows.Media;
using DevExpress.Diagram.Core;
using DevExpress.Diagram.Core.Native;
using DevExpress.Mvvm.UI.Interactivity;
using DevExpress.Mvvm.UI.Native;
using DevExpress.Xpf.Editors;
using DevExpress.Diagram.Core.Themes;
using DevExpress.Internal;
using DevExpress.Xpf.Editors.Native;
namespace DevExpress.Xpf.Diagram.Native {
	public class PopupColorEditBehavior : Behavior<ExtendedColorEdit> {
		#region static
        /// <summary>
        /// Theme color id used to seed the edit unit when no color has been chosen yet.
        /// </summary>
        const DiagramThemeColorId DefaultColorId = DiagramThemeColorId.NoFill;
		public static readonly DependencyProperty DiagramProperty;
		public static readonly DependencyProperty ThemeProperty;
		public static readonly DependencyProperty LastAppliedColorProperty;
		public static readonly DependencyProperty DiagramColorProperty;
		public static readonly DependencyPropertyKey EditorColorPropertyKey;
		public static readonly DependencyProperty EditorColorProperty;
		static PopupColorEditBehavior() {
			DependencyPropertyRegistrator<PopupColorEditBehavior>.New()
				.Register(x => x.Diagram, out DiagramProperty, null, (d,e) => d.OnDiagramChanged())
				.Register(x => x.Theme, out ThemeProperty, null, (d, e) => d.OnThemeChanged())
				.Register(x => x.LastAppliedColor, out LastAppliedColorProperty, Colors.Transparent, (d, e) => d.OnColorEditLastAppliedColorChanged())
				.Register(x => x.DiagramColor, out DiagramColorProperty, null, (d, e) => d.UpdateColorEditColor(), FrameworkPropertyMetadataOptions.BindsTwoWayByDefault)
				.RegisterReadOnly(x => x.EditorColor, out EditorColorPropertyKey, out EditorColorProperty, null, (d, e) => d.OnEditorColorChanged());
		}
		#endregion
		public DiagramControl Diagram { get { return (DiagramControl)GetValue(DiagramProperty); } set { SetValue(DiagramProperty, value); } }
		public DiagramTheme Theme { get { return (DiagramTheme)GetValue(ThemeProperty); } set { SetValue(ThemeProperty, value); } }
		public Color LastAppliedColor { get { return (Color)GetValue(LastAppliedColorProperty); } set { SetValue(LastAppliedColorProperty, value); } }
		public DiagramItemEditUnit DiagramColor { get { return (DiagramItemEditUnit)GetValue(DiagramColorProperty); } set { SetValue(DiagramColorProperty, value); } }
		public DiagramItemEditUnit EditorColor {
			get { return (DiagramItemEditUnit)GetValue(EditorColorProperty); }
			private set { SetValue(EditorColorPropertyKey, value); }
		}
		private static DiagramItemEditUnit GetDefaultEditUnit(string editablePropertyName) {
			return DiagramItemEditUnit.CreateEditUnit(DiagramItemStyleHelper.GetColorIdPropertyDescriptor(editablePropertyName), DefaultColorId);
		}
		string editablePropertyName;
		public string EditablePropertyName {
			get { return editablePropertyName; }
			set {
				if(editablePropertyName != value) {
					editablePropertyName = value;
					OnEditablePropertyNameChanged();
				}
			}
		}
		protected override void OnAttached() {
			base.OnAttached();
			// Both values come from the editor itself, so their callbacks fire as the editor's own
			// properties change.
			BindingOperations.SetBinding(this, LastAppliedColorProperty,
				new Binding(ExtendedColorEdit.LastAppliedColorProperty.Name) { Source = AssociatedObject });
			BindingOperations.SetBinding(this, DiagramProperty,
				new Binding(ExtendedColorEdit.DiagramProperty.Name) { Source = AssociatedObject });
		}
		protected override void OnDetaching() {
			BindingOperations.ClearBinding(this, LastAppliedColorProperty);
			BindingOperations.ClearBinding(this, DiagramProperty);
			base.OnDetaching();
		}
		void OnDiagramChanged() {
			// Drops the binding to any earlier diagram's theme before binding to the new one. It
			// then refreshes the editor, because the palette that resolves DiagramColor may have
			// changed.
			BindingOperations.ClearBinding(this, ThemeProperty);
			if(Diagram != null)
				BindingOperations.SetBinding(this, ThemeProperty,
					new Binding(DiagramControl.ThemeProperty.Name) { Source = Diagram });
			UpdateColorEditColor();
		}
		void OnThemeChanged() {
			// Skipped until both a theme and an editor exist. Attaching later does not rerun this
			// on its own.
			if(Theme != null && AssociatedObject != null) {
				AssociatedObject.Palettes = DiagramThemeHelper.GetColorEditPalette(Theme.ColorPalette);
			}
		}
		void OnColorEditLastAppliedColorChanged() {
			// A color picked from the theme palette is stored as a theme color id, so it follows
			// later theme changes. Any other color is stored as a fixed brush. Both
			// AssociatedObject and Diagram.Theme are dereferenced, so an attached editor and a
			// themed diagram are expected.
			var isThemeColor = AssociatedObject.EditColorPaletteName == EditorLocalizer.GetString(EditorStringId.BrightExtendedPaletteTheme);
			var descriptor = isThemeColor ? DiagramItemStyleHelper.GetColorIdPropertyDescriptor(EditablePropertyName) : DiagramItemStyleHelper.GetColorPropertyDescriptor(EditablePropertyName);
			var lastAppliedColor = AssociatedObject.LastAppliedColor.ToCoreColor();
			object value = isThemeColor ? (object)DiagramItemStyleHelper.GetColorIdByColor(Diagram.Theme.ColorPalette, lastAppliedColor).Value : new SolidColorBrushInfo(lastAppliedColor);
			EditorColor = DiagramItemEditUnit.CreateEditUnit(descriptor, value);
		}
		void OnEditorColorChanged() {
			DiagramColor = EditorColor;
			UpdateColorEditColor();
		}
		void OnEditablePropertyNameChanged() {
			// Keeps an existing edit unit. Only when there is none does it seed a NoFill theme
			// color id for the new property name, which through OnEditorColorChanged also sets
			// DiagramColor.
			EditorColor = EditorColor ?? GetDefaultEditUnit(EditablePropertyName);
		}
		void UpdateColorEditColor() {
			// The diagram's palette is needed to turn theme color ids into concrete colors, so
			// nothing happens until both Diagram and the editor are present.
			if(Diagram != null && AssociatedObject != null)
				AssociatedObject.EditValue = DiagramItemStyleHelper.GetColorByEditUnit(DiagramColor, EditablePropertyName, Diagram.Theme.With(x => x.ColorPalette)).ToPlatformColor();
		}
	}
}
