// Stand-in for Xamarin.Forms (not served here): only the members this project calls, written from its callers.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;

namespace Xamarin.Forms.Xaml
{
    // Turns XAML values (attribute text, or what a markup extension provides) into the type of the target
    // property: a [TypeConverter] of the property or its type first, then the shapes the XAML uses: enums (also
    // "Italic,Bold"), numbers, bool, named static members (Color.White, LayoutOptions.Fill, Keyboard.Telephone,
    // Easing.SinIn, GridLength.Auto), "#RRGGBB" colours, "*"/"2*"/"40" grid lengths, 1/2/4 numbers (Thickness,
    // CornerRadius, Position), named font sizes, lists of strings or definitions, types, and implicit operators
    // (a string to ImageSource, OnPlatform<T> to T).
    internal static class XamlValues
    {
        static readonly char[] ListSeparators = { ',' };

        // Returns true with the converted value, or false when the value cannot be made into the target type.
        public static bool TryConvert(object value, Type target, MemberInfo member, Func<string, Type> resolveType, Type ownerType, out object result)
        {
            result = value;
            if (target == null || target == typeof(object))
            {
                return true;
            }
            if (value == null)
            {
                result = target.IsValueType && Nullable.GetUnderlyingType(target) == null ? Activator.CreateInstance(target) : null;
                return true;
            }
            if (target.IsInstanceOfType(value))
            {
                return true;
            }
            target = Nullable.GetUnderlyingType(target) ?? target;
            if (value is string text)
            {
                return TryFromString(text, target, member, resolveType, ownerType, out result);
            }
            if (TryImplicit(value, target, out result))
            {
                return true;
            }
            if (value is IConvertible && (target.IsPrimitive || target == typeof(decimal) || target == typeof(string)))
            {
                try
                {
                    result = System.Convert.ChangeType(value, target, CultureInfo.InvariantCulture);
                    return true;
                }
                catch (Exception)
                {
                    return false;
                }
            }
            if (target.IsEnum && value.GetType().IsPrimitive)
            {
                result = Enum.ToObject(target, value);
                return true;
            }
            return false;
        }

        static bool TryImplicit(object value, Type target, out object result)
        {
            result = null;
            foreach (var owner in new[] { value.GetType(), target })
            {
                foreach (var op in owner.GetMethods(BindingFlags.Public | BindingFlags.Static))
                {
                    if ((op.Name == "op_Implicit" || op.Name == "op_Explicit") && target.IsAssignableFrom(op.ReturnType)
                        && op.GetParameters().Length == 1 && op.GetParameters()[0].ParameterType.IsInstanceOfType(value))
                    {
                        result = op.Invoke(null, new[] { value });
                        return true;
                    }
                }
            }
            return false;
        }

        static bool TryFromString(string text, Type target, MemberInfo member, Func<string, Type> resolveType, Type ownerType, out object result)
        {
            result = null;
            if (target == typeof(string))
            {
                result = text;
                return true;
            }
            var converter = ConverterOf(member) ?? ConverterOf(target);
            if (converter != null)
            {
                var method = converter.GetType().GetMethod("ConvertFromInvariantString", new[] { typeof(string) });
                if (method != null)
                {
                    result = method.Invoke(converter, new object[] { text });
                    return true;
                }
            }
            var s = text.Trim();
            if (target == typeof(Type))
            {
                result = resolveType(s);
                return result != null;
            }
            if (target.IsEnum)
            {
                try
                {
                    result = Enum.Parse(target, s, true);
                    return true;
                }
                catch (ArgumentException)
                {
                    return false;
                }
            }
            if (target == typeof(bool))
            {
                if (bool.TryParse(s, out var b))
                {
                    result = b;
                    return true;
                }
                return false;
            }
            if (target == typeof(double) || target == typeof(float) || target == typeof(decimal))
            {
                if (double.TryParse(s, NumberStyles.Float, CultureInfo.InvariantCulture, out var d))
                {
                    result = System.Convert.ChangeType(d, target, CultureInfo.InvariantCulture);
                    return true;
                }
                return TryNamedSize(s, ownerType, target, out result);
            }
            if (target.IsPrimitive)
            {
                try
                {
                    result = System.Convert.ChangeType(s, target, CultureInfo.InvariantCulture);
                    return true;
                }
                catch (Exception)
                {
                    return false;
                }
            }
            if (target == typeof(TimeSpan))
            {
                if (TimeSpan.TryParse(s, CultureInfo.InvariantCulture, out var span))
                {
                    result = span;
                    return true;
                }
                return false;
            }
            if (target == typeof(Uri))
            {
                result = new Uri(s, UriKind.RelativeOrAbsolute);
                return true;
            }
            if (TryNamedMember(s, target, out result) || TryHexColor(s, target, out result) || TryStar(s, target, out result)
                || TryNumbers(s, target, out result) || TryImplicit(text, target, out result) || TryList(s, target, member, resolveType, ownerType, out result))
            {
                return true;
            }
            return false;
        }

        // [TypeConverter(typeof(X))] / [TypeConverter("X")] of Xamarin.Forms or System.ComponentModel.
        static object ConverterOf(MemberInfo member)
        {
            if (member == null)
            {
                return null;
            }
            foreach (var data in member.GetCustomAttributesData())
            {
                if (data.AttributeType.Name != "TypeConverterAttribute" || data.ConstructorArguments.Count != 1)
                {
                    continue;
                }
                var arg = data.ConstructorArguments[0].Value;
                var type = arg as Type ?? (arg is string name ? Type.GetType(name) : null);
                if (type != null && type.GetConstructor(Type.EmptyTypes) != null)
                {
                    return Activator.CreateInstance(type);
                }
            }
            return null;
        }

        // FontSize="Medium": the named size of the element the value is set on.
        static bool TryNamedSize(string s, Type ownerType, Type target, out object result)
        {
            result = null;
            var namedSize = XamlTypes.Resolve(XamlTypes.FormsUri, "NamedSize", null, false);
            var device = XamlTypes.Resolve(XamlTypes.FormsUri, "Device", null, false);
            var getNamedSize = device?.GetMethod("GetNamedSize", new[] { namedSize, typeof(Type) });
            if (namedSize == null || getNamedSize == null || !Enum.GetNames(namedSize).Contains(s))
            {
                return false;
            }
            var size = getNamedSize.Invoke(null, new[] { Enum.Parse(namedSize, s), ownerType ?? typeof(object) });
            result = System.Convert.ChangeType(size, target, CultureInfo.InvariantCulture);
            return true;
        }

        // LayoutOptions.CenterAndExpand, Color.White, Keyboard.Telephone, Easing.SinIn, GridLength.Auto ("auto" too).
        static bool TryNamedMember(string s, Type target, out object result)
        {
            result = null;
            if (s.Length == 0 || !char.IsLetter(s[0]))
            {
                return false;
            }
            const BindingFlags flags = BindingFlags.Public | BindingFlags.Static | BindingFlags.IgnoreCase | BindingFlags.FlattenHierarchy;
            var field = target.GetField(s, flags);
            if (field != null && target.IsAssignableFrom(field.FieldType))
            {
                result = field.GetValue(null);
                return true;
            }
            var property = target.GetProperty(s, flags);
            if (property != null && target.IsAssignableFrom(property.PropertyType) && property.GetIndexParameters().Length == 0)
            {
                result = property.GetValue(null);
                return true;
            }
            return false;
        }

        // "#RRGGBB", "#AARRGGBB", "#RGB": through Color.FromHex when the type has it, else its (r, g, b, a) constructor.
        static bool TryHexColor(string s, Type target, out object result)
        {
            result = null;
            if (!s.StartsWith("#", StringComparison.Ordinal))
            {
                return false;
            }
            var fromHex = target.GetMethod("FromHex", BindingFlags.Public | BindingFlags.Static, null, new[] { typeof(string) }, null);
            if (fromHex != null && target.IsAssignableFrom(fromHex.ReturnType))
            {
                result = fromHex.Invoke(null, new object[] { s });
                return true;
            }
            var hex = s.Substring(1);
            if (hex.Length == 3 || hex.Length == 4)
            {
                hex = string.Concat(hex.Select(c => new string(c, 2)));
            }
            if ((hex.Length != 6 && hex.Length != 8) || !uint.TryParse(hex, NumberStyles.HexNumber, CultureInfo.InvariantCulture, out var argb))
            {
                return false;
            }
            var a = hex.Length == 8 ? (argb >> 24) & 0xff : 0xff;
            var ctor = target.GetConstructor(new[] { typeof(double), typeof(double), typeof(double), typeof(double) });
            if (ctor == null)
            {
                return false;
            }
            result = ctor.Invoke(new object[] { ((argb >> 16) & 0xff) / 255.0, ((argb >> 8) & 0xff) / 255.0, (argb & 0xff) / 255.0, a / 255.0 });
            return true;
        }

        // "*" and "2*": a (value, unit) constructor whose unit enum has a Star member (GridLength).
        static bool TryStar(string s, Type target, out object result)
        {
            result = null;
            if (!s.EndsWith("*", StringComparison.Ordinal))
            {
                return false;
            }
            var number = s.Length == 1 ? 1.0 : 0.0;
            if (s.Length > 1 && !double.TryParse(s.Substring(0, s.Length - 1), NumberStyles.Float, CultureInfo.InvariantCulture, out number))
            {
                return false;
            }
            foreach (var ctor in target.GetConstructors())
            {
                var ps = ctor.GetParameters();
                if (ps.Length == 2 && ps[0].ParameterType == typeof(double) && ps[1].ParameterType.IsEnum && Enum.GetNames(ps[1].ParameterType).Contains("Star"))
                {
                    result = ctor.Invoke(new[] { number, Enum.Parse(ps[1].ParameterType, "Star") });
                    return true;
                }
            }
            return false;
        }

        // "8", "16,0", "0,20,0,0", "0 0 0 -5", "20.97, 105.83": the constructor taking that many doubles.
        static bool TryNumbers(string s, Type target, out object result)
        {
            result = null;
            var parts = s.Split(new[] { ',', ' ' }, StringSplitOptions.RemoveEmptyEntries);
            var numbers = new object[parts.Length];
            for (var i = 0; i < parts.Length; i++)
            {
                if (!double.TryParse(parts[i].Trim(), NumberStyles.Float, CultureInfo.InvariantCulture, out var d))
                {
                    return false;
                }
                numbers[i] = d;
            }
            var ctor = target.GetConstructor(Enumerable.Repeat(typeof(double), numbers.Length).ToArray());
            if (ctor == null)
            {
                return false;
            }
            result = ctor.Invoke(numbers);
            return true;
        }

        // "iOS,Android" for IList<string>; "Auto,*" for a collection of definitions (each made from its part).
        static bool TryList(string s, Type target, MemberInfo member, Func<string, Type> resolveType, Type ownerType, out object result)
        {
            result = null;
            var parts = s.Split(ListSeparators).Select(p => p.Trim()).ToList();
            if (target.IsAssignableFrom(typeof(List<string>)))
            {
                result = parts;
                return true;
            }
            var add = target.GetConstructor(Type.EmptyTypes) == null ? null
                : target.GetMethods().FirstOrDefault(m => m.Name == "Add" && m.GetParameters().Length == 1);
            if (add == null || !typeof(IEnumerable).IsAssignableFrom(target))
            {
                return false;
            }
            var itemType = add.GetParameters()[0].ParameterType;
            var list = Activator.CreateInstance(target);
            // each item from its one-argument constructor, else into the one property the item type declares (RowDefinition.Height)
            var ctor = itemType.GetConstructors().FirstOrDefault(c => c.GetParameters().Length == 1);
            var declared = itemType.GetProperties(BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly).Where(p => p.CanWrite).ToList();
            var property = ctor == null && declared.Count == 1 && itemType.GetConstructor(Type.EmptyTypes) != null ? declared[0] : null;
            if (ctor == null && property == null)
            {
                return false;
            }
            foreach (var part in parts)
            {
                if (!TryConvert(part, ctor?.GetParameters()[0].ParameterType ?? property.PropertyType, property, resolveType, ownerType, out var arg))
                {
                    return false;
                }
                object item;
                if (ctor != null)
                {
                    item = ctor.Invoke(new[] { arg });
                }
                else
                {
                    item = Activator.CreateInstance(itemType);
                    property.SetValue(item, arg);
                }
                add.Invoke(list, new[] { item });
            }
            result = list;
            return true;
        }
    }
}
