using System;
namespace DevExpress.DashboardWin.Native {
    public static class Helper {
        /// <summary>
        /// The text of the error thrown for an enum value that a switch does not handle.
        /// </summary>
        public static string GetUnknownEnumValueMessage(Enum value) {
            return string.Format("Unknown {0} value: {1}.", value.GetType().Name, value);
        }
    }
}
