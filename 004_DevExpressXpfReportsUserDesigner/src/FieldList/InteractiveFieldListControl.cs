/*
 * A WPF control that exposes a sequence of field-list nodes and a string-parameter command for
 * node double-clicks as dependency properties, so a template or binding can supply both. It holds
 * no other state or logic; both properties default to null until set.
 */
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using DevExpress.Mvvm;
using DevExpress.Mvvm.UI.Native;
using DevExpress.Mvvm.UI.ViewInjection;
using DevExpress.Utils;
using DevExpress.Utils.Extensions;
using DevExpress.Xpf.Core;
using DevExpress.Xpf.PivotGrid;
using DevExpress.Xpf.PivotGrid.Internal;
using DevExpress.Xpf.Utils;

namespace DevExpress.Xpf.Reports.UserDesigner.FieldList {
	public class InteractiveFieldListControl : Control {
		public static readonly DependencyProperty NodesProperty;
		public static readonly DependencyProperty NodesDoubleClickCommandProperty;

		/// <summary>
		/// The static constructor is the only place the static readonly property fields can be
		/// assigned, and it runs before any instance exists, so both properties are registered
		/// before first use.
		/// </summary>
		static InteractiveFieldListControl() {
			var dependencyPropertyRegistrator = DependencyPropertyRegistrator<InteractiveFieldListControl>.New()
				.Register(d => d.Nodes, out NodesProperty, (IEnumerable<FieldListNodeBase>)null);
			dependencyPropertyRegistrator.Register(d => d.NodesDoubleClickCommand, out NodesDoubleClickCommandProperty, default(ICommand<string>)).OverrideDefaultStyleKey();
		}

		/// <summary>
		/// Like Nodes, this wrapper only forwards to GetValue and SetValue, so a binding or style
		/// that sets the dependency property directly never runs this setter.
		/// </summary>
		public ICommand<string> NodesDoubleClickCommand {
			get { return (ICommand<string>)GetValue(NodesDoubleClickCommandProperty); }
			set { SetValue(NodesDoubleClickCommandProperty, value); }
		}
		public IEnumerable<FieldListNodeBase> Nodes {
			get { return (IEnumerable<FieldListNodeBase>)GetValue(NodesProperty); }
			set { SetValue(NodesProperty, value); }
		}
	}
}
