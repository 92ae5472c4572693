/*
 * Presents a property of type T in the designer as a string. Values go to and from text through an
 * EnumTypeConverter built for T. The list of allowed choices comes from the converter supplied to
 * the constructor, queried with a static stub context. Because the class is generic, one stub
 * context is shared by all instances for the same T.
 */
using System;
using System.Text;
using System.ComponentModel;
using DevExpress.Utils.Design;
using DevExpress.XtraReports.Design;

namespace DevExpress.Xpf.Reports.UserDesigner.Native.PropertyConverters {
    public class XRControlStylePropertiesConverter<T> : TypeConverter, IXRPropertyConverter {
        readonly TypeConverter standartValuesProvider;
        protected static readonly XRStubTypeDescriptorContext stubContext
            = new XRStubTypeDescriptorContext();

        public Type PropertyType {
            get { return typeof(T); }
        }
        public Type VirtualPropertyType {
            get { return typeof(string); }
        }
        public XRControlStylePropertiesConverter(TypeConverter standartValuesProvider) {
            this.standartValuesProvider = standartValuesProvider;
        }
        /// <summary>
        /// Builds a fresh EnumTypeConverter for T on each call and formats with the current
        /// culture; owner is not used.
        /// </summary>
        object IXRPropertyConverter.Convert(object value, object owner) {
            EnumTypeConverter converter = new EnumTypeConverter(PropertyType);
            return converter.ConvertTo(stubContext, System.Globalization.CultureInfo.CurrentCulture, value, typeof(string));
        }
        object IXRPropertyConverter.ConvertBack(object value, object owner) {
            EnumTypeConverter converter = new EnumTypeConverter(PropertyType);
            return converter.ConvertFrom(stubContext, System.Globalization.CultureInfo.CurrentCulture, value);
        }
        /// <summary>
        /// Always true, so the grid offers the provider's values as a choice list.
        /// </summary>
        public override bool GetStandardValuesSupported(ITypeDescriptorContext context) {
            return true;
        }
        public override StandardValuesCollection GetStandardValues(ITypeDescriptorContext context) {
            // The caller's context is dropped and the stub context passed instead, so the provider
            // never sees the grid's own context.
            return standartValuesProvider.GetStandardValues(stubContext);
        }
    }
}
