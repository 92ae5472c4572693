/*
 * Builds a PropertyDescriptor that reports a property of the report object behind an
 * XRControlDiagramItem, but reads its value through a supplied function instead of the property
 * getter. An inner wrapper overrides only GetValue, and XRProxyPropertyDescriptor routes the
 * diagram item to its XRObject.
 */
using System;
using System.ComponentModel;
using System.Linq.Expressions;
using DevExpress.Diagram.Core.Native;
using DevExpress.Mvvm.Native;
using DevExpress.Xpf.Reports.UserDesigner.XRDiagram;

namespace DevExpress.Xpf.Reports.UserDesigner.Native {
	static class EffectiveValuePropertyDescriptor<T> {
		public static PropertyDescriptor Create<TProperty>(Expression<Func<T, TProperty>> property, Func<T, TProperty> getEffectiveValue) {
			// The lambda maps each diagram item to its XRObject, which is then passed to the inner
			// descriptor.
			return XRProxyPropertyDescriptor.Create<XRControlDiagramItem>(
				new EffectiveValuePropertyDescriptorCore<T, TProperty>(property, getEffectiveValue),
				x => x.XRObject);
		}

		class EffectiveValuePropertyDescriptorCore<TOwner, TProperty> : PropertyDescriptorWrapper {
			readonly Func<TOwner, TProperty> getEffectiveValue;
			public EffectiveValuePropertyDescriptorCore(Expression<Func<TOwner, TProperty>> property, Func<TOwner, TProperty> getEffectiveValue)
				: base(ExpressionHelper.GetProperty(property), false) {
				this.getEffectiveValue = getEffectiveValue;
			}
			public override object GetValue(object component) {
				// The component is cast to TOwner, which Create supplies as T.
				return getEffectiveValue((TOwner)component);
			}
		}
	}
}
