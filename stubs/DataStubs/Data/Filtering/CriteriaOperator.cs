// Stand-in for the vendor criteria framework's function registry (Data.Filtering.CriteriaOperator):
// only the two members that 001 and its callers use. It keeps each custom function by its Name and
// gives it back when a criteria names that function.
using System.Collections.Generic;
namespace DevExpress.Data.Filtering {
    public static class CriteriaOperator {
        static readonly Dictionary<string, ICustomFunctionOperator> customFunctions = new Dictionary<string, ICustomFunctionOperator>();
        public static void RegisterCustomFunction(ICustomFunctionOperator customFunction) {
            customFunctions[customFunction.Name] = customFunction;
        }
        public static ICustomFunctionOperator GetCustomFunction(string functionName) {
            ICustomFunctionOperator customFunction;
            return customFunctions.TryGetValue(functionName, out customFunction) ? customFunction : null;
        }
    }
}
