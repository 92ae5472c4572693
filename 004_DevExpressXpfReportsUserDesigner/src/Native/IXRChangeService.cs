/*
 * Declares a report component change service: adding items with an optional owner, removing them,
 * and setting properties, alongside an exposed ITransaction.
 */
using System;
using System.ComponentModel;
using System.Linq.Expressions;
using DevExpress.Utils;

namespace DevExpress.Xpf.Reports.UserDesigner.Native {
    public interface IXRChangeService {
        ITransaction Transaction { get; }

        void RemoveItem(IComponent component);
        void AddItem(IComponent component, IComponent owner = null);
        /// <summary>
        /// When the value's static type is IComponent, overload resolution binds here rather than
        /// to the object overload below.
        /// </summary>
        void SetProperty<T>(T component, Expression<Func<T, object>> propertyExpression, IComponent value) where T : class, IComponent;
        void SetProperty<T>(T component, Expression<Func<T, object>> propertyExpression, object value) where T : class, IComponent;
    }
}
