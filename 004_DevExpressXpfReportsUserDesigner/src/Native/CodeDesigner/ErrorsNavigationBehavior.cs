/*
 * Lets a user double-click a row in a grid of compiler errors to run a command that moves a code
 * view to that error. It attaches to a ScrollableView and gathers the selection models of the
 * EditingBehavior instances on that view. It hooks the grid's MouseDoubleClick in OnAttached, or
 * later through the property-changed callback. On a double-click it turns the row into a
 * CompilerError and wraps the selection models, the view's Content text and the error into a
 * MoveToErrorCommandParameter. It then focuses the view when the command actually runs.
 */
using System.CodeDom.Compiler;
using System.Collections.Generic;
using System.Windows;
using DevExpress.Mvvm.UI;
using DevExpress.Mvvm.UI.Native;
using DevExpress.Mvvm.UI.Interactivity;
using DevExpress.Xpf.CodeView.Selection;
using DevExpress.Xpf.CodeView.View;
using DevExpress.Xpf.CodeView.Editing;
using DevExpress.Xpf.Core;
using DevExpress.Xpf.Grid;
using System.Windows.Input;
using System.Linq;
using DevExpress.Mvvm.Native;

namespace DevExpress.Xpf.Reports.UserDesigner.Native.CodeDesigner {
	public class ErrorsNavigationBehavior : Behavior<ScrollableView> {
		static ErrorsNavigationBehavior() {
			var registrator = DependencyPropertyRegistrator<ErrorsNavigationBehavior>.New();
			registrator.Register(x => x.ErrorsGridControl, out ErrorsGridControlProperty, (GridControl)null, (x, e) => x.ErrorsGridControlChanged(e));
			registrator.Register(x => x.MoveToErrorCommand, out MoveToErrorCommandProperty, (ICommand)null);
		}
		public static readonly DependencyProperty ErrorsGridControlProperty, MoveToErrorCommandProperty;
		public GridControl ErrorsGridControl {
			get { return (GridControl)GetValue(ErrorsGridControlProperty); }
			set { SetValue(ErrorsGridControlProperty, value); }
		}
		public ICommand MoveToErrorCommand {
			get { return (ICommand)GetValue(MoveToErrorCommandProperty); }
			set { SetValue(MoveToErrorCommandProperty, value); }
		}
		protected override void OnAttached() {
			base.OnAttached();
			// The LINQ query is deferred, so EditingBehaviors added to the view after attach are
			// still found when the command enumerates the models.
			selectionModels = Interaction.GetBehaviors(AssociatedObject).OfType<EditingBehavior>().Select(x => x.SelectionModel);
			ErrorsGridControl.Do(x => { x.MouseDoubleClick += ErrorsGridControl_MouseDoubleClick; });
		}
		protected override void OnDetaching() {
			base.OnDetaching();
			// Resetting to empty keeps a later command parameter from holding the detached view's
			// selection models.
			selectionModels = EmptyArray<ISelectionViewModel>.Instance;
			ErrorsGridControl.Do(x => { x.MouseDoubleClick -= ErrorsGridControl_MouseDoubleClick; });
		}
		/// <summary>
		/// The handler moves from the old grid to the new one, so only the current grid triggers
		/// navigation, and only while the behavior is attached.
		/// </summary>
		void ErrorsGridControlChanged(DependencyPropertyChangedEventArgs e) {
			(e.OldValue as GridControl).Do(x => { x.MouseDoubleClick -= ErrorsGridControl_MouseDoubleClick; });
			// A grid set before attach is left unsubscribed here; OnAttached subscribes it once
			// the view is known.
			if(AssociatedObject != null)
				(e.NewValue as GridControl).Do(x => { x.MouseDoubleClick += ErrorsGridControl_MouseDoubleClick; });
		}
		void ErrorsGridControl_MouseDoubleClick(object sender, MouseButtonEventArgs e) {
			IEventArgsConverter converter = new EventArgsToDataRowConverter();
			CompilerError rowData = converter.Convert(sender, e) as CompilerError;
			// A double-click that does not resolve to a CompilerError row, for example one outside
			// any row, is ignored.
			if (rowData == null) {
			    return;
			}
			// The view's Content is read as the code text; a non-string Content would make this
			// cast throw.
			var codeSource = (string)AssociatedObject.Content;
			// Focus moves back to the code view only when the command both existed and agreed to
			// run.
			if(ExecuteCommand(MoveToErrorCommand, new MoveToErrorCommandParameter(selectionModels, codeSource, rowData)))
				AssociatedObject.Focus();
		}
		bool ExecuteCommand(ICommand command, object parameter) {
			// Returns false for a missing command or one whose CanExecute rejects the parameter,
			// so the caller can skip follow-up work.
			if(command == null || !command.CanExecute(parameter)) return false;
			command.Execute(parameter);
			return true;
		}
		IEnumerable<ISelectionViewModel> selectionModels = EmptyArray<ISelectionViewModel>.Instance;
	}
}
