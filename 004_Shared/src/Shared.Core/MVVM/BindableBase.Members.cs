using System;
using System.Linq.Expressions;

namespace Shared.Core.MVVM
{
    public partial class BindableBase
    {
        /// <summary>
        /// SetProperty naming the property by an expression: SetProperty(ref _name, value, () => Name).
        /// </summary>
        protected virtual bool SetProperty<T>(ref T storage, T value, Expression<Func<T>> propertyExpression)
        {
            // The lambda body must be a plain member access such as () => Name; any other body
            // fails this cast.
            return SetProperty(ref storage, value, ((MemberExpression)propertyExpression.Body).Member.Name);
        }
    }
}
