/*
 * Supplies default values and converts edited values to a parameter's type. Single values pass
 * through the type's TypeConverter unless they are already assignable to the type. Multi values
 * are treated as a sequence, each element is converted the same way, and the result is packed into
 * an array of the parameter type.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using DevExpress.Utils;
using DevExpress.Xpf.Core.Native;
using DevExpress.XtraReports.Parameters;
using DevExpress.Mvvm.Native;

namespace DevExpress.Xpf.Reports.UserDesigner.Native {
    static class ParameterValueProcessor {
        /// <summary>
        /// Single-value parameters get ParameterHelper's default for the type. Multi-value
        /// parameters get an empty array of the type, or null when nullAsDefaultMultiValue is set.
        /// </summary>
        public static object GetDefaultValue(Type type, bool multiValue = false, bool nullAsDefaultMultiValue = false) {
            Guard.ArgumentNotNull(type, "type");
            if(!multiValue)
                return ParameterHelper.GetDefaultValue(type);
            if(!nullAsDefaultMultiValue)
                return Array.CreateInstance(type, 0);
            return null;
        }

        public static object ConverterValue(object value, Type parameterType, bool multiValue) {
            if(value == null)
                return GetDefaultValue(parameterType, multiValue);
            TypeConverter converter = TypeDescriptor.GetConverter(parameterType) ?? new TypeConverter();
            if(!multiValue)
                return SafeConvert(value, parameterType, converter);
            return ProcessMultiValue(value, parameterType, converter);
        }

        static object ProcessMultiValue(object value, Type parameterType, TypeConverter converter) {
            // A string is enumerable but is wrapped as one element, so "5" with int gives int[]
            // {5}, while a list {"1", "2"} gives {1, 2}.
            IEnumerable newValue = value is string || !(value is IEnumerable) ? new[] { value } : (IEnumerable)value;
            List<object> result = newValue.Cast<object>().Select(x => SafeConvert(x, parameterType, converter)).ToList();
            return new ArrayList(result).ToArray(parameterType);
        }

        static object SafeConvert(object value, Type parameterType, TypeConverter converter) {
            if(converter != null && !parameterType.IsAssignableFrom(value.GetType())) {
                return converter.ConvertFrom(value);
            }
            return value;
        }
    }
}
