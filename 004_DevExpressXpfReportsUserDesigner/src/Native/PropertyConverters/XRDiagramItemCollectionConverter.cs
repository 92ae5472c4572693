/*
 * Maps a collection property of type TOriginalCollection to a virtual list of diagram items.
 * Reading it ignores the stored collection and returns whatever the supplied function yields for
 * the owning object. Converted to text, any value is shown only as CollectionTypeConverter's
 * display name. Writing back is not supported.
 */
using DevExpress.Diagram.Core;
using DevExpress.Utils.Design;
using DevExpress.Xpf.Diagram;
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;

namespace DevExpress.Xpf.Reports.UserDesigner.Native.PropertyConverters {
	public class XRDiagramItemCollectionConverter<TOriginalCollection> : TypeConverter, IXRPropertyConverter where TOriginalCollection : IList {
		readonly Func<object, object> getRootItemFunc;

		public XRDiagramItemCollectionConverter(Func<object, object> getRootItemFunc) {
			this.getRootItemFunc = getRootItemFunc;
		}

		public Type PropertyType {
			get { return typeof(TOriginalCollection); }
		}
		public Type VirtualPropertyType {
			get { return typeof(IList<DiagramItem>); }
		}

		public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType) {
			return destinationType == typeof(string) || base.CanConvertTo(context, destinationType);
		}

		public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType) {
			// Every value, null included, yields the same display name instead of a description of
			// its contents.
			if(destinationType == typeof(string))
				return CollectionTypeConverter.DisplayName;
			return base.ConvertTo(context, culture, value, destinationType);
		}

		public object Convert(object value, object owner) {
			return getRootItemFunc(owner);
		}

		/// <summary>
		/// Every write back throws NotSupportedException.
		/// </summary>
		public object ConvertBack(object value, object owner) {
			throw new NotSupportedException();
		}
	}
}
