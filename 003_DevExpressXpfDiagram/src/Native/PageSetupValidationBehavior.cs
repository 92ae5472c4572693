/*
 * Mirrors the validation-error state of a DXTabControl into the behavior's own HasValidationError
 * property. When attached, it binds a private HasError property one way to the control's
 * ValidationService.HasValidationError attached property. HasError's change callback copies each
 * new value into HasValidationError, and detaching removes the binding.
 */
namespace DevExpress.Xpf.Diagram.Native {
    using System.Windows;
    using System.Windows.Data;
    using DevExpress.Mvvm.UI.Interactivity;
    using DevExpress.Xpf.Core;
    using DevExpress.Xpf.Editors;

    public class PageSetupValidationBehavior : Behavior<DXTabControl> {
        public static readonly DependencyProperty HasValidationErrorProperty =
           DependencyProperty.Register("HasValidationError", typeof(bool), typeof(PageSetupValidationBehavior),
               new PropertyMetadata(false));
        public bool HasValidationError {
            get { return (bool)GetValue(HasValidationErrorProperty); }
            set { SetValue(HasValidationErrorProperty, value); }
        }

        #region HasError
        /// <summary>
        /// A private relay target, so the binding never occupies HasValidationError and that
        /// property stays free for callers to bind.
        /// </summary>
        private static readonly DependencyProperty HasErrorProperty = DependencyProperty.Register(
            "HasError",
            typeof(bool),
            typeof(PageSetupValidationBehavior),
            new PropertyMetadata(false, (d, e) => ((PageSetupValidationBehavior)d).OnHasErrorChanged((bool)e.NewValue)));
        #endregion
        
        protected override void OnAttached() {
            base.OnAttached();
            BindingOperations.SetBinding(this, PageSetupValidationBehavior.HasErrorProperty, new Binding() {
                Path = new PropertyPath(ValidationService.HasValidationErrorProperty),
                Source = AssociatedObject,
                Mode = BindingMode.OneWay,
                UpdateSourceTrigger = UpdateSourceTrigger.PropertyChanged,
            });
        }
        /// <summary>
        /// Runs only when HasError actually changes, so while both stay at their default of false,
        /// HasValidationError is never written.
        /// </summary>
        private void OnHasErrorChanged(bool newValue) {
            HasValidationError = newValue;
        }

        protected override void OnDetaching() {
            // Cleared before base detaching, so no further error changes reach HasValidationError.
            BindingOperations.ClearBinding(this, PageSetupValidationBehavior.HasErrorProperty);
            base.OnDetaching();
        }
    }
}
