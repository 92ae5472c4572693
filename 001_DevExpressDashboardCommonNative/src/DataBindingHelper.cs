using System;
namespace DevExpress.DashboardCommon.Native {
    public static class DataBindingHelper {
        /// <summary>
        /// True for DateTime and DateTime?.
        /// </summary>
        public static bool IsDateTime(Type type) {
            return (Nullable.GetUnderlyingType(type) ?? type) == typeof(DateTime);
        }
    }
}
