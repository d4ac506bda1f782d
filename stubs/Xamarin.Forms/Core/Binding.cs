// Stand-in for Xamarin.Forms (not served here): only the members this project calls, written from its callers.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.Linq;
using System.Reflection;
using Xamarin.Essentials;
using Xamarin.Forms.Internals;

namespace Xamarin.Forms
{
    public interface IValueConverter
    {
        object Convert(object value, Type targetType, object parameter, CultureInfo culture);

        object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture);
    }

    public abstract class BindingBase
    {
        internal BindingBase()
        {
        }

        /// <summary>
        /// These setters, like those of Binding, work at any time here. Xamarin.Forms throws
        /// InvalidOperationException when a binding is changed after it has been applied.
        /// </summary>
        public BindingMode Mode { get; set; }

        public string StringFormat { get; set; }
    }

    public sealed class Binding : BindingBase
    {
        public Binding()
        {
        }

        public Binding(string path, BindingMode mode = BindingMode.Default, IValueConverter converter = null,
            object converterParameter = null, string stringFormat = null, object source = null)
        {
            // A null or blank path is accepted here and binds to the context itself, as "." does.
            // Xamarin.Forms' constructor throws ArgumentNullException or ArgumentException for
            // such a path.
            Path = path;
            Mode = mode;
            Converter = converter;
            ConverterParameter = converterParameter;
            StringFormat = stringFormat;
            Source = source;
        }

        public string Path { get; set; }

        public IValueConverter Converter { get; set; }

        public object ConverterParameter { get; set; }

        public object Source { get; set; }
    }

    /// <summary>One binding applied to one target property: follows INotifyPropertyChanged along the path, writes the
    /// source's value to the target and, for TwoWay/OneWayToSource, the target's value back to the source.</summary>
    internal sealed class BindingExpression
    {
        sealed class Step
        {
            public string Name;   // property name, or null for an indexer
            public string Index;  // indexer argument
        }

        readonly BindableObject _target;
        readonly BindableProperty _property;
        readonly Binding _binding;
        readonly List<Step> _steps;
        readonly List<(INotifyPropertyChanged Source, PropertyChangedEventHandler Handler)> _listening =
            new List<(INotifyPropertyChanged, PropertyChangedEventHandler)>();
        object _context;
        bool _active;
        bool _busy;

        public BindingExpression(BindableObject target, BindableProperty property, Binding binding)
        {
            _target = target;
            _property = property;
            _binding = binding;
            _steps = Parse(binding.Path);
        }

        BindingMode Mode => _binding.Mode == BindingMode.Default ? _property.DefaultBindingMode : _binding.Mode;

        /// <summary>True when the binding carries the target's changes back to the source (TwoWay, OneWayToSource).</summary>
        public bool GoesToSource => Mode == BindingMode.TwoWay || Mode == BindingMode.OneWayToSource;

        public void Apply(object context)
        {
            _context = context;
            _active = true;
            Refresh();
        }

        public void Unapply()
        {
            _active = false;
            StopListening();
        }

        /// <summary>The target property changed other than through this binding.</summary>
        public void TargetChanged(object value)
        {
            if (!_active || _busy || !GoesToSource || _steps.Count == 0)
                return;
            var obj = _binding.Source ?? _context;
            for (var i = 0; i < _steps.Count - 1 && obj != null; i++)
                if (!TryGet(obj, _steps[i], out obj))
                    return;
            if (obj == null)
                return;
            var last = _steps[_steps.Count - 1];
            var type = MemberType(obj, last);
            if (type == null)
                return;
            if (_binding.Converter != null)
                value = _binding.Converter.ConvertBack(value, type, _binding.ConverterParameter, CultureInfo.CurrentCulture);
            if (!TypeConversion.TryConvert(value, type, out var converted))
                return;
            _busy = true;
            try
            {
                Set(obj, last, converted);
            }
            finally
            {
                _busy = false;
            }
        }

        void Refresh()
        {
            StopListening();
            if (!_active)
                return;
            var root = _binding.Source ?? _context;
            if (root == null)
                return;
            var mode = Mode;
            object value = root;
            var found = true;
            for (var i = 0; i < _steps.Count; i++)
            {
                if (value == null)
                {
                    found = false;
                    break;
                }
                if (mode != BindingMode.OneTime)
                    Listen(value, _steps[i]);
                if (!TryGet(value, _steps[i], out value))
                {
                    found = false;
                    break;
                }
            }
            if (mode == BindingMode.OneWayToSource)
            {
                TargetChanged(_target.GetValue(_property));
                return;
            }
            if (!found)
                value = _property.DefaultValue;
            else
            {
                if (_binding.Converter != null)
                    value = _binding.Converter.Convert(value, _property.ReturnType, _binding.ConverterParameter, CultureInfo.CurrentCulture);
                if (_binding.StringFormat != null)
                    value = string.Format(_binding.StringFormat, value);
            }
            if (!TypeConversion.TryConvert(value, _property.ReturnType, out var converted))
            {
                System.Diagnostics.Debug.WriteLine($"Binding: '{value}' cannot be converted to {_property.ReturnType} for {_property}");
                return;
            }
            _busy = true;
            try
            {
                _target.SetValueCore(_property, converted, this);
            }
            finally
            {
                _busy = false;
            }
        }

        void Listen(object obj, Step step)
        {
            if (!(obj is INotifyPropertyChanged source))
                return;
            PropertyChangedEventHandler handler = (sender, e) =>
            {
                var name = e.PropertyName;
                var match = string.IsNullOrEmpty(name) || (step.Name != null
                    ? name == step.Name
                    : name == "Item[]" || name == "Item" || name == "Item[" + step.Index + "]");
                if (!match || _busy)
                    return;
                if (MainThread.IsMainThread)
                    Refresh();
                else
                    MainThread.BeginInvokeOnMainThread(Refresh);
            };
            source.PropertyChanged += handler;
            _listening.Add((source, handler));
        }

        void StopListening()
        {
            foreach (var (source, handler) in _listening)
                source.PropertyChanged -= handler;
            _listening.Clear();
        }

        static List<Step> Parse(string path)
        {
            var steps = new List<Step>();
            if (string.IsNullOrWhiteSpace(path) || path.Trim() == ".")
                return steps;
            foreach (var raw in path.Trim().Split('.'))
            {
                var part = raw.Trim();
                var bracket = part.IndexOf('[');
                var name = bracket < 0 ? part : part.Substring(0, bracket);
                if (name.Length > 0)
                    steps.Add(new Step { Name = name });
                while (bracket >= 0)
                {
                    var close = part.IndexOf(']', bracket);
                    steps.Add(new Step { Index = part.Substring(bracket + 1, close - bracket - 1).Trim() });
                    bracket = part.IndexOf('[', close);
                }
            }
            return steps;
        }

        static PropertyInfo FindProperty(Type type, string name)
        {
            for (var t = type; t != null; t = t.BaseType)
            {
                var p = t.GetProperties(BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly)
                    .FirstOrDefault(x => x.Name == name && x.GetIndexParameters().Length == 0);
                if (p != null)
                    return p;
            }
            return null;
        }

        static PropertyInfo FindIndexer(Type type, string index)
        {
            var indexers = type.GetProperties(BindingFlags.Public | BindingFlags.Instance)
                .Where(p => p.GetIndexParameters().Length == 1).ToList();
            return indexers.FirstOrDefault(p => p.GetIndexParameters()[0].ParameterType == typeof(int) && int.TryParse(index, out _))
                   ?? indexers.FirstOrDefault(p => p.GetIndexParameters()[0].ParameterType == typeof(string))
                   ?? indexers.FirstOrDefault();
        }

        static bool TryGet(object obj, Step step, out object value)
        {
            value = null;
            if (step.Name != null)
            {
                var p = FindProperty(obj.GetType(), step.Name);
                if (p == null || !p.CanRead)
                    return false;
                value = p.GetValue(obj);
                return true;
            }
            var indexer = FindIndexer(obj.GetType(), step.Index);
            if (indexer != null && TypeConversion.TryConvert(step.Index, indexer.GetIndexParameters()[0].ParameterType, out var arg))
            {
                try
                {
                    value = indexer.GetValue(obj, new[] { arg });
                    return true;
                }
                catch (TargetInvocationException)
                {
                    return false;
                }
            }
            if (obj is IList list && int.TryParse(step.Index, out var i) && i >= 0 && i < list.Count)
            {
                value = list[i];
                return true;
            }
            return false;
        }

        static Type MemberType(object obj, Step step)
        {
            if (step.Name != null)
            {
                var p = FindProperty(obj.GetType(), step.Name);
                return p != null && p.CanWrite ? p.PropertyType : null;
            }
            var indexer = FindIndexer(obj.GetType(), step.Index);
            if (indexer != null && indexer.CanWrite)
                return indexer.PropertyType;
            return obj is IList ? typeof(object) : null;
        }

        static void Set(object obj, Step step, object value)
        {
            if (step.Name != null)
            {
                FindProperty(obj.GetType(), step.Name).SetValue(obj, value);
                return;
            }
            var indexer = FindIndexer(obj.GetType(), step.Index);
            if (indexer != null && TypeConversion.TryConvert(step.Index, indexer.GetIndexParameters()[0].ParameterType, out var arg))
                indexer.SetValue(obj, value, new[] { arg });
            else
                ((IList)obj)[int.Parse(step.Index)] = value;
        }
    }
}

namespace Xamarin.Forms.Internals
{
    /// <summary>Converts a value to the type a property wants, as bindings and SetValue do; the XAML loader may use it too.</summary>
    public static class TypeConversion
    {
        public static bool TryConvert(object value, Type targetType, out object result)
        {
            result = value;
            if (targetType == typeof(object))
                return true;
            var type = Nullable.GetUnderlyingType(targetType) ?? targetType;
            if (value == null)
            {
                result = targetType.IsValueType && type == targetType ? Activator.CreateInstance(targetType) : null;
                return true;
            }
            var valueType = value.GetType();
            if (type.IsAssignableFrom(valueType))
                return true;
            if (type == typeof(string))
            {
                result = value is IFormattable f ? f.ToString(null, CultureInfo.InvariantCulture) : value.ToString();
                return true;
            }
            try
            {
                if (type.IsEnum)
                {
                    if (value is string s)
                        return Enum.TryParse(type, s.Trim(), true, out result);
                    result = Enum.ToObject(type, value);
                    return true;
                }
                if (value is string text && type.GetCustomAttribute<TypeConverterAttribute>() is TypeConverterAttribute attribute
                    && Type.GetType(attribute.ConverterTypeName) is Type converterType)
                {
                    result = ((TypeConverter)Activator.CreateInstance(converterType)).ConvertFromInvariantString(text);
                    return true;
                }
                var cast = type.GetMethods(BindingFlags.Public | BindingFlags.Static)
                    .Concat(valueType.GetMethods(BindingFlags.Public | BindingFlags.Static))
                    .FirstOrDefault(m => (m.Name == "op_Implicit" || m.Name == "op_Explicit") && m.ReturnType == type
                                         && m.GetParameters()[0].ParameterType.IsAssignableFrom(valueType));
                if (cast != null)
                {
                    result = cast.Invoke(null, new[] { value });
                    return true;
                }
                if (value is IConvertible && typeof(IConvertible).IsAssignableFrom(type))
                {
                    result = Convert.ChangeType(value, type, CultureInfo.InvariantCulture);
                    return true;
                }
            }
            catch (Exception e) when (e is FormatException || e is InvalidCastException || e is OverflowException || e is ArgumentException)
            {
            }
            result = null;
            return false;
        }
    }
}
