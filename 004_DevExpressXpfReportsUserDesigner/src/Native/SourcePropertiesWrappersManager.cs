/*
 * Caches one wrapper per source object, keyed by a TargetWeakReference to it, so repeated Wrap
 * calls for the same object reuse the wrapper made by the first call's wrapFunc. A cached null
 * wrapper is dropped and rebuilt, and a null object yields null.
 */
using System;
using System.Collections.Generic;
namespace DevExpress.Xpf.Reports.UserDesigner.Native {
	public sealed class SourcePropertiesWrappersManager<T, TWrap> where TWrap : class where T : class {
		readonly Dictionary<TargetWeakReference, TWrap> wrappers = new Dictionary<TargetWeakReference, TWrap>();
		public TWrap Wrap(T obj, Func<T, TWrap> wrapFunc) {
			if(obj == null)
				return null;
			TWrap wrap;
			TargetWeakReference targetWeakReference = new TargetWeakReference(obj);
			if(wrappers.TryGetValue(targetWeakReference, out wrap)) {
				if (wrap != null) {
					return wrap;
				}
				wrappers.Remove(targetWeakReference); 
			}
			TWrap newWrap = wrapFunc(obj);
			wrappers.Add(targetWeakReference, newWrap);
			return newWrap;
		}
	}
}
namespace DevExpress.Xpf.Reports.UserDesigner.ReportModel {
	internal sealed class NamespaceStub { }
}
