/*
 * Declares two-way value conversion given an owner, plus virtual and real property types.
 */
using System;

namespace DevExpress.Xpf.Reports.UserDesigner.Native {
    public interface IXRPropertyConverter {
        object Convert(object value, object owner);
        object ConvertBack(object value, object owner);
        Type VirtualPropertyType { get; }
        Type PropertyType { get; }
    }
}
