/*
 * Declares an attached property that stores, on a FrameworkElement, a factory producing core
 * diagram input elements. The property is registered once in the static constructor through the
 * DevExpress property registrator, which receives a getter expression built by hand. The static
 * Get/Set pair reads and writes it with plain GetValue/SetValue.
 */
using System;
using System.Linq.Expressions;
using System.Windows;
using DevExpress.Diagram.Core;
using DevExpress.Diagram.Core.Native;
using DevExpress.Mvvm.UI.Native;
using IInputElement = DevExpress.Diagram.Core.Native.IInputElement;

namespace DevExpress.Xpf.Diagram {
	public class DiagramInput : DependencyObject {
		public static readonly DependencyProperty InputElementFactoryProperty;
		static DiagramInput() {
			// The lambda x => GetInputElementFactory(x) is assembled from a MethodInfo looked up
			// by name. If the getter is renamed or its signature changes, GetMethod returns null,
			// Expression.Call throws, and the type initializer fails.
			ParameterExpression x = System.Linq.Expressions.Expression.Parameter(typeof(FrameworkElement), "x");
			MethodCallExpression call = System.Linq.Expressions.Expression.Call(null, typeof(DiagramInput).GetMethod("GetInputElementFactory", new[] { typeof(FrameworkElement) }), x);
			Expression<Func<FrameworkElement, Func<IInputElement>>> func = System.Linq.Expressions.Expression.Lambda<Func<FrameworkElement, Func<IInputElement>>>(call, new[] { x });
			DependencyPropertyRegistrator<DiagramInput>.New()
				.RegisterAttached(func, out InputElementFactoryProperty, null);
		}
		public static Func<IInputElement> GetInputElementFactory(FrameworkElement obj) {
			// The stored object is cast directly, so a value of any other type causes an
			// InvalidCastException here.
			return (Func<IInputElement>)obj.GetValue(InputElementFactoryProperty);
		}
		public static void SetInputElementFactory(FrameworkElement obj, Func<IInputElement> value) {
			obj.SetValue(InputElementFactoryProperty, value);
		}
	}
}
