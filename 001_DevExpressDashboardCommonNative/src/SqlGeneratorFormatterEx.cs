using System;
using System.Collections.Generic;
namespace DevExpress.DashboardCommon.Native {
    /// <summary>
    /// Writes the SQL text of one custom function for one database provider.
    /// </summary>
    public interface ISqlGeneratorFormatterEx {
        string FormatFunctionEx(FunctionOperatorTypeEx operatorType, params string[] operands);
    }
    public abstract class SqlGeneratorFormatterExBase {
        /// <summary>
        /// Formatters by provider type. Empty until a caller registers one; a function formatted for
        /// a provider with no entry is not supported.
        /// </summary>
        public static readonly Dictionary<Type, ISqlGeneratorFormatterEx> FormattersEx = new Dictionary<Type, ISqlGeneratorFormatterEx>();
    }
}
