// Stand-in for Xamarin.Forms (not served here): only the members this project calls, written from its callers.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Runtime.CompilerServices;
using Xamarin.Forms.Internals;

namespace Xamarin.Forms
{
    /// <summary>Stores values of bindable properties (with defaults and callbacks), holds bindings, and inherits
    /// BindingContext from its parent unless one is set on it.</summary>
    public abstract class BindableObject : INotifyPropertyChanged
    {
        sealed class Slot
        {
            public object Value;
            public bool IsSet;
            public BindingExpression Binding;
        }

        public static readonly BindableProperty BindingContextProperty =
            BindableProperty.Create(nameof(BindingContext), typeof(object), typeof(BindableObject), null);

        readonly Dictionary<BindableProperty, Slot> _slots = new Dictionary<BindableProperty, Slot>();
        object _inheritedContext;

        public event PropertyChangedEventHandler PropertyChanged;

        public event EventHandler BindingContextChanged;

        public object BindingContext
        {
            get => GetValue(BindingContextProperty);
            set => SetValue(BindingContextProperty, value);
        }

        public object GetValue(BindableProperty property)
        {
            if (property == null)
                throw new ArgumentNullException(nameof(property));
            _slots.TryGetValue(property, out var slot);
            if (slot != null && slot.IsSet)
                return slot.Value;
            if (property == BindingContextProperty)
                return _inheritedContext;
            if (property.DefaultValueCreator != null)
            {
                slot = GetSlot(property);
                slot.Value = property.DefaultValueCreator(this);
                slot.IsSet = true;
                return slot.Value;
            }
            return property.DefaultValue;
        }

        /// <summary>Sets the value from code: a binding of the property that does not carry values back to its source
        /// (OneWay, OneTime) is dropped, as the value now comes from the code.</summary>
        public void SetValue(BindableProperty property, object value)
        {
            if (property != null && _slots.TryGetValue(property, out var slot) && slot.Binding != null && !slot.Binding.GoesToSource)
            {
                slot.Binding.Unapply();
                slot.Binding = null;
            }
            SetValueCore(property, value, null);
        }

        public void SetBinding(BindableProperty targetProperty, BindingBase binding)
        {
            if (targetProperty == null)
                throw new ArgumentNullException(nameof(targetProperty));
            if (binding == null)
                throw new ArgumentNullException(nameof(binding));
            var slot = GetSlot(targetProperty);
            slot.Binding?.Unapply();
            slot.Binding = new BindingExpression(this, targetProperty, (Binding)binding);
            slot.Binding.Apply(targetProperty == BindingContextProperty ? _inheritedContext : BindingContext);
        }

        /// <summary>Gives the object the BindingContext of its parent; kept only while none is set on the object itself.</summary>
        public static void SetInheritedBindingContext(BindableObject bindable, object value)
        {
            if (ReferenceEquals(bindable._inheritedContext, value))
                return;
            var before = bindable.BindingContext;
            bindable._inheritedContext = value;
            bindable._slots.TryGetValue(BindingContextProperty, out var slot);
            if (slot?.Binding != null)
                slot.Binding.Apply(value);
            else if ((slot == null || !slot.IsSet) && !ReferenceEquals(before, value))
                bindable.ContextChanged();
        }

        protected virtual void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        protected virtual void OnBindingContextChanged()
        {
            BindingContextChanged?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>The objects that take this object's BindingContext when theirs is not set.</summary>
        internal virtual IEnumerable<BindableObject> InheritingChildren => Enumerable.Empty<BindableObject>();

        internal void SetValueCore(BindableProperty property, object value, BindingExpression from)
        {
            if (property == null)
                throw new ArgumentNullException(nameof(property));
            // Coercion runs here before conversion and validation. Xamarin.Forms validates first
            // and coerces afterwards, so here a ValidateValue delegate sees the coerced value.
            if (property.CoerceValue != null)
                value = property.CoerceValue(this, value);
            if (!TypeConversion.TryConvert(value, property.ReturnType, out var converted))
                throw new ArgumentException($"Value '{value}' is not a {property.ReturnType.Name} for {property}.", nameof(value));
            if (property.ValidateValue != null && !property.ValidateValue(this, converted))
                throw new ArgumentException($"Value '{value}' is an invalid value for {property}.", nameof(value));
            var old = GetValue(property);
            var slot = GetSlot(property);
            var same = property == BindingContextProperty ? ReferenceEquals(old, converted) : Equals(old, converted);
            // Only the property's own changing delegate runs. Xamarin.Forms' BindableObject also
            // raises its PropertyChanging event through OnPropertyChanging, which this stub does
            // not have.
            if (!same)
                property.PropertyChanging?.Invoke(this, old, converted);
            slot.Value = converted;
            slot.IsSet = true;
            if (same)
                return;
            if (property == BindingContextProperty)
            {
                ContextChanged();
                return;
            }
            OnPropertyChanged(property.PropertyName);
            // a two-way binding carries the new value to its source before the property's callback runs
            if (slot.Binding != null && slot.Binding != from)
                slot.Binding.TargetChanged(converted);
            property.PropertyChanged?.Invoke(this, old, converted);
        }

        void ContextChanged()
        {
            var context = BindingContext;
            OnPropertyChanged(nameof(BindingContext));
            foreach (var pair in _slots.ToList())
                if (pair.Key != BindingContextProperty && pair.Value.Binding != null)
                    pair.Value.Binding.Apply(context);
            OnBindingContextChanged();
            foreach (var child in InheritingChildren.ToList())
                SetInheritedBindingContext(child, context);
        }

        Slot GetSlot(BindableProperty property)
        {
            if (!_slots.TryGetValue(property, out var slot))
                _slots[property] = slot = new Slot();
            return slot;
        }
    }

    public static class BindableObjectExtensions
    {
        public static void SetBinding(this BindableObject self, BindableProperty targetProperty, string path,
            BindingMode mode = BindingMode.Default, IValueConverter converter = null, string stringFormat = null)
        {
            self.SetBinding(targetProperty, new Binding(path, mode, converter, stringFormat: stringFormat));
        }
    }
}
