using System;
using System.ComponentModel;
using System.Linq;
using System.Reflection;

namespace Shared.Core.Extender
{
    public static class EnumExtender
    {
        /// <summary>
        /// The member with the highest value.
        /// </summary>
        public static T Last<T>() where T : struct, Enum
        {
            return Enum.GetValues(typeof(T)).Cast<T>().Max();
        }

        /// <summary>
        /// The attribute on the member (or on any other name of the same value), or null.
        /// </summary>
        public static TAttribute GetEnumAttribute<TAttribute>(this Enum value) where TAttribute : Attribute
        {
            return value.GetType()
                .GetFields(BindingFlags.Public | BindingFlags.Static)
                .Where(field => Equals(field.GetValue(null), value))
                .Select(field => field.GetCustomAttribute<TAttribute>())
                .FirstOrDefault(attribute => attribute != null);
        }

        /// <summary>
        /// The member's [Description], or its name when it has none.
        /// </summary>
        public static string GetDescription(this Enum value)
        {
            return value.GetEnumAttribute<DescriptionAttribute>()?.Description ?? value.ToString();
        }

        /// <summary>
        /// The member's name.
        /// </summary>
        public static string ToName(this Enum value)
        {
            return value.ToString();
        }

        /// <summary>
        /// The enum member of a raw value read off the wire.
        /// </summary>
        public static T ToSealed<T>(this byte value) where T : struct, Enum
        {
            return (T)Enum.ToObject(typeof(T), value);
        }
    }
}
