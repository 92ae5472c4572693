/*
 * Declares two attached properties for DiagramItem: a flag that marks an item as a text item, and
 * that item's text. The static constructor registers both. IsTextItem defaults to false and Text
 * defaults to null. The typed get and set methods wrap GetValue and SetValue.
 */
using System.Windows;
using DevExpress.Mvvm.UI.Native;
using DevExpress.Xpf.Diagram;

namespace DevExpress.Xpf.Reports.UserDesigner.XRDiagram {
    public abstract class TextItemAspect {
        public static readonly DependencyProperty IsTextItemProperty;
        public static readonly DependencyProperty TextProperty;

        /// <summary>
        /// The readonly property fields are assigned through out parameters during registration.
        /// Both must be registered here, before any accessor is used.
        /// </summary>
        static TextItemAspect() {
            var registrator = DependencyPropertyRegistrator<TextItemAspect>.New()
                .RegisterAttached((DiagramItem d) => GetIsTextItem(d), out IsTextItemProperty, false);
            registrator.RegisterAttached((DiagramItem d) => GetText(d), out TextProperty, (string)null);
        }
        public static bool GetIsTextItem(DiagramItem d) {
            return (bool)d.GetValue(IsTextItemProperty);
        }
        public static void SetIsTextItem(DiagramItem d, bool value) {
            d.SetValue(IsTextItemProperty, value);
        }
        public static string GetText(DiagramItem d) {
            return (string)d.GetValue(TextProperty);
        }
        public static void SetText(DiagramItem d, string value) {
            d.SetValue(TextProperty, value);
        }
    }
}
