/*
 * Runs a command when a leaf field is picked in a field-list popup. The behavior attaches to a
 * PopupControlContainer and watches its SelectedItem dependency property. A pick counts only if
 * the node is neither a data source nor has children. The command then receives that node's
 * BindingData, the selection is cleared later through the dispatcher, and the popup closes.
 * Command must be bound before such a pick, because the change handler calls it directly.
 */
using System; 
using System.Linq;
using DevExpress.Mvvm.UI.Interactivity;
using DevExpress.Xpf.Bars;
using System.Windows.Input;
using DevExpress.Mvvm.UI.Native;
using System.Windows;
using System.Windows.Controls;
using DevExpress.Mvvm.Native;
using DevExpress.Xpf.Reports.UserDesigner.FieldList;

namespace DevExpress.Xpf.Reports.UserDesigner.GroupSort
{
    public class ExecuteCommandOnFieldSelectedBehavior : Behavior<PopupControlContainer>
    {
        public static readonly DependencyProperty SelectedItemProperty;
        public static readonly DependencyProperty CommandProperty;

        static ExecuteCommandOnFieldSelectedBehavior()
        {
            // SelectedItem starts as null and routes each change to OnSelectedItemChanged. Command
            // starts as null and has no callback.
            DependencyPropertyRegistrator<ExecuteCommandOnFieldSelectedBehavior>.New()
                .Register(owner => owner.SelectedItem, out SelectedItemProperty, null, d => d.OnSelectedItemChanged())
                .Register(owner => owner.Command, out CommandProperty, default(ICommand));
        }

        public FieldListNodeBase SelectedItem
        {
            get { return (FieldListNodeBase)GetValue(SelectedItemProperty); }
            set { SetValue(SelectedItemProperty, value); }
        }
        public ICommand Command
        {
            get { return (ICommand)GetValue(CommandProperty); }
            set { SetValue(CommandProperty, value); }
        }

        private void OnSelectedItemChanged()
        {
            if (SelectedItem == null) return;
            // Picking a data source or a node with children leaves the popup open, so the user can
            // keep browsing down to a field.
            if (!SelectedItem.IsDataSourceNode && SelectedItem.Children.Count() == 0)
            {
                // When CanExecute refuses, the selection is still cleared and the popup still
                // closes.
                if (Command.CanExecute(SelectedItem.BindingData))
                    Command.Execute(SelectedItem.BindingData);
                // The reset is deferred until the current change notification finishes. Once the
                // value is null, picking the same field again is a real change and fires the
                // handler.
                Dispatcher.BeginInvoke(new Action(() => SelectedItem = null));
                AssociatedObject.ClosePopup();
            }
        }
    }
}
