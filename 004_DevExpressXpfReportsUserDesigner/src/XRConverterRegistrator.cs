/*
 * Gives public static access to converter registration, and all three methods forward to
 * XRProxyPropertyDescriptor. One registers a general converter, one registers a converter for a
 * property chosen by a lambda such as x => x.Text, and one names the property by type and string.
 */
using System;
using System.Linq.Expressions;
using DevExpress.Data.Design;
using DevExpress.XtraReports.UI;
using DevExpress.XtraReports.Design;
using DevExpress.Xpf.Reports.UserDesigner.Native;

namespace DevExpress.Xpf.Reports.UserDesigner {
	public static class XRConverterRegistrator {
		public static void RegisterConverter(IXRPropertyConverter converter) {
			XRProxyPropertyDescriptor.RegisterConverter(converter);
		}
		public static void RegisterPropertyConverter<T>(Expression<Func<T, object>> propertyExpression, IXRPropertyConverter propertyConverter) {
			XRProxyPropertyDescriptor.RegisterPropertyConverter(propertyExpression, propertyConverter);
		}
		public static void RegisterPropertyConverter(Type type, string property, IXRPropertyConverter propertyConverter) {
			XRProxyPropertyDescriptor.RegisterPropertyConverter(type, property, propertyConverter);
		}
	}
}
