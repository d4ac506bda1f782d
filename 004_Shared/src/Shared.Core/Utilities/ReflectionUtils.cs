/*
 * Reports a property as static from its getter, else its setter (non-public included); null gives
 * false.
 */
using System.Reflection;

namespace Shared.Core.Utilities
{
    public static class ReflectionUtils
    {
        public static bool IsStatic(this PropertyInfo propertyInfo)
        {
            return propertyInfo?.GetGetMethod(true)?.IsStatic ?? propertyInfo?.GetSetMethod(true)?.IsStatic ?? false;
        }
    }
}
