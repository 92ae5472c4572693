/*
 * Factories for XRPropertyModel, which ties a named property of a report object to getter and
 * setter delegates and to the diagram that owns an item. The two expression overloads only extract
 * the property name from a lambda and forward to the string overload. That overload never resolves
 * anything at once: the diagram is found through item().GetXRDiagram() each time its delegate
 * runs, and the property descriptor is either the given sourceProperty or a lookup by name among
 * the report object's descriptors.
 */
using System;
using System.ComponentModel;
using DevExpress.Diagram.Core.Native;
using DevExpress.Mvvm;
using DevExpress.Mvvm.Native;
using DevExpress.Xpf.Diagram;

namespace DevExpress.Xpf.Reports.UserDesigner.XRDiagram {
	public static class XRPropertyModel {
		public static XRPropertyModel<TProperty> Create<TProperty, TXRProperty>(object xrObject, Func<DiagramItem> item, System.Linq.Expressions.Expression<Func<TXRProperty>> xrObjectProperty, Func<TProperty> getValue, Action<TProperty> setValue, TypeConverter typeConverter = null) {
			// Here sourceProperty is left at its null default, so the descriptor is always looked
			// up by name.
			return Create(item, BindableBase.GetPropertyName(xrObjectProperty), getValue, setValue, xrObject, typeConverter: typeConverter);
		}
		public static XRPropertyModel<TProperty> Create<TXRObject, TProperty, TXRProperty>(Func<DiagramItem> item, System.Linq.Expressions.Expression<Func<TXRObject, TXRProperty>> xrObjectProperty, Func<TProperty> getValue, Action<TProperty> setValue, TXRObject xrObject, PropertyDescriptor sourceProperty = null, TypeConverter typeConverter = null) where TXRObject : class {
			return Create(item, ExpressionHelper.GetPropertyName(xrObjectProperty), getValue, setValue, xrObject, sourceProperty, typeConverter);
		}
		public static XRPropertyModel<TProperty> Create<TProperty>(Func<DiagramItem> item, string xrObjectPropertyName, Func<TProperty> getValue, Action<TProperty> setValue, object xrObject, PropertyDescriptor sourceProperty = null, TypeConverter typeConverter = null) {
			// When no descriptor is given, the lookup runs every time the delegate is called, not
			// here, so a wrong name fails only at that point.
			Func<PropertyDescriptor> sourcePropertyValue = sourceProperty != null ? (Func<PropertyDescriptor>)(() => sourceProperty) : () => PropertyDescriptorHelper.GetPropertyDescriptors(xrObject)[xrObjectPropertyName];
			return new XRPropertyModel<TProperty>(xrObject, sourcePropertyValue, xrObjectPropertyName, getValue, setValue, () => item().GetXRDiagram(), typeConverter);
		}
	}
}
