/*
 * Declares what a hierarchy view source node owner exposes: a root source, an item template and a
 * template selector, each paired with its own change event.
 */
using System;
using System.Windows;
using System.Windows.Controls;

namespace DevExpress.Xpf.Reports.UserDesigner.Native {
    interface IHierarchyCollectionViewSourceNodeOwner {
        HierarchyCollectionViewSource Root { get; }
        event EventHandler RootChanged;
        DataTemplate ItemTemplate { get; }
        event EventHandler ItemTemplateChanged;
        DataTemplateSelector ItemTemplateSelector { get; }
        event EventHandler ItemTemplateSelectorChanged;
    }
}
