/*
 * Provides in-place text editing for a diagram item. A templated TextBox is filled with the item's
 * text and styled from the item's font and alignment, with the font size scaled by the diagram
 * zoom. It is then focused with all its text selected. The IInplaceEditorAdorner members pass edit
 * commands to that TextBox and relay its TextChanged and LostFocus as events with this control as
 * sender. Appearance is refreshed when the template is applied, when the adorner layer's zoom
 * changes, and on request through the interface.
 */
namespace DevExpress.Xpf.Diagram {
	using System;
	using System.Windows;
	using System.Windows.Controls;
	using System.Windows.Input;
	using System.Windows.Media;
	using DevExpress.Diagram.Core;
	using DevExpress.Diagram.Core.Native;
	using DevExpress.Mvvm.Native;
	using DevExpress.Mvvm.UI.Native;
	[TemplatePart(Name = PART_Editor, Type = typeof(FrameworkElement))]
	public class ItemEditorControl : Control<ItemEditorControl>, IInplaceEditorAdorner {
		static ItemEditorControl() {
			// A change to the adorner layer's zoom re-runs UpdateAppearance, so the font size
			// keeps up with the diagram's zoom factor.
			DependencyPropertyRegistrator<ItemEditorControl>.New().OverrideMetadata(AdornerLayer.ZoomProperty, x => {
				x.UpdateAppearance();
			});
		}
		public const string PART_Editor = "Editor";
		/// <summary>
		/// Stays null until OnApplyTemplate finds a TextBox part named Editor.
		/// </summary>
		TextBox editor;
		readonly DiagramItem item;
		DiagramControl Diagram { get { return item.GetDiagram(); } }
		DiagramCommands Commands { get { return Diagram.Commands; } }
		public ItemEditorControl(IDiagramItem item) {
			this.item = (DiagramItem)item;
		}
		/// <summary>
		/// These backing events are raised only from the TextBox handlers attached in
		/// OnApplyTemplate.
		/// </summary>
		event EventHandler textChanged;
		event EventHandler lostFocus;
		protected override Size ArrangeOverride(Size arrangeBounds) {
			var rt = new TranslateTransform();
			// With neither size set, the control is shifted back by half its arranged size so that
			// its position marks its center. For example, a 100×40 arrange moves it by (-50, -20).
			// If Width or Height is set, the transform stays at zero.
			if(double.IsNaN(Width) && double.IsNaN(Height)) {
				rt.X = - arrangeBounds.Width / 2d;
				rt.Y = - arrangeBounds.Height / 2d;
			}
			RenderTransform = rt;
			return base.ArrangeOverride(arrangeBounds);
		}
		public override void OnApplyTemplate() {
			base.OnApplyTemplate();
			editor = (TextBox)GetTemplateChild(PART_Editor);
			if(editor != null) {
				// Text is loaded before the TextChanged handler is attached, so this initial fill
				// does not raise textChanged.
				editor.Text = item.GetTextPropertyValue();
				 UpdateAppearance();
				editor.TextChanged += (o, e) => {
					textChanged.Do(x => x(this, EventArgs.Empty));
				};
				editor.LostFocus += (o, e) => {
					lostFocus.Do(x => x(this, EventArgs.Empty));
				};
				// Selecting all the text and taking keyboard focus lets typing replace the item's
				// text at once.
				editor.SelectAll();
				Keyboard.Focus(editor);
			}
		}
		void UpdateAppearance() {
			if(editor == null)
				return;
			editor.VerticalContentAlignment = item.VerticalContentAlignment;
			editor.TextAlignment = item.TextAlignment;
			editor.FontFamily = item.FontFamily;
			editor.FontStretch = item.FontStretch;
			editor.FontWeight = item.FontWeight;
			editor.FontStyle = item.FontStyle;
			editor.TextDecorations = item.TextDecorations;
			// The font size scales with zoom, so a 12-point item shown at zoom factor 1.5 is
			// edited at 18.
			editor.FontSize = item.FontSize * Diagram.ZoomFactor;
		}
		#region IInplaceEditorAdorner
		string IInplaceEditorAdorner.SelectedText {
			get { return editor.SelectedText; }
			set { editor.SelectedText = value; }
		}
		string IInplaceEditorAdorner.Text {
			// Before the template is applied there is no TextBox, so the item's own text is
			// returned instead.
			get { return editor != null ? editor.Text : item.GetTextPropertyValue(); }
		}
		bool IInplaceEditorAdorner.CanUndo {
			get { return editor.CanUndo; }
		}
		void IInplaceEditorAdorner.Undo() {
			editor.Undo();
		}
		bool IInplaceEditorAdorner.CanRedo {
			get { return editor.CanRedo; }
		}
		void IInplaceEditorAdorner.Redo() {
			editor.Redo();
		}
		void IInplaceEditorAdorner.Cut() {
			editor.Cut();
		}
		void IInplaceEditorAdorner.Copy() {
			editor.Copy();
		}
		void IInplaceEditorAdorner.Paste() {
			editor.Paste();
		}
		event EventHandler IInplaceEditorAdorner.TextChanged {
			add { textChanged += value; }
			remove { textChanged -= value; }
		}
		event EventHandler IInplaceEditorAdorner.LostFocus {
			add { lostFocus += value; }
			remove { lostFocus -= value; }
		}
		void IInplaceEditorAdorner.UpdateAppearance() {
			UpdateAppearance();
		}
		#endregion
	}
}
