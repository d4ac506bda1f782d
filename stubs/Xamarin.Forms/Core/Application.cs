// Stand-in for Xamarin.Forms (not served here): only the members this project calls, written from its callers.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace Xamarin.Forms
{
    /// <summary>The app: MainPage, resources, the modal stack and the lifecycle the host sends (SendStart/Sleep/Resume).</summary>
    public class Application : Element
    {
        internal readonly List<Page> ModalPages = new List<Page>();
        ResourceDictionary _resources;
        Page _mainPage;

        public Application()
        {
            Current = this;
        }

        public static Application Current { get; set; }

        public Page MainPage
        {
            get => _mainPage;
            set
            {
                if (_mainPage == value)
                    return;
                foreach (var modal in ModalPages.AsEnumerable().Reverse().ToList())
                {
                    modal.SendDisappearing();
                    ModalPages.Remove(modal);
                    RemoveLogicalChild(modal);
                }
                var old = _mainPage;
                old?.SendDisappearing();
                RemoveLogicalChild(old);
                _mainPage = value;
                AddLogicalChild(value);
                OnPropertyChanged();
                value?.SendAppearing();
            }
        }

        public ResourceDictionary Resources
        {
            get => _resources ??= new ResourceDictionary();
            set => _resources = value;
        }

        internal ResourceDictionary ResourcesOrNull => _resources;

        protected virtual void OnStart()
        {
        }

        protected virtual void OnSleep()
        {
        }

        protected virtual void OnResume()
        {
        }

        public void SendStart() => OnStart();

        public void SendSleep() => OnSleep();

        public void SendResume() => OnResume();

        internal Page VisiblePage => ModalPages.Count > 0 ? ModalPages[ModalPages.Count - 1] : _mainPage;

        internal void PushModal(Page page)
        {
            if (page == null)
                throw new ArgumentNullException(nameof(page));
            VisiblePage?.SendDisappearing();
            ModalPages.Add(page);
            AddLogicalChild(page);
            page.SendAppearing();
        }

        internal Page PopModal()
        {
            if (ModalPages.Count == 0)
                return null;
            var top = ModalPages[ModalPages.Count - 1];
            top.SendDisappearing();
            ModalPages.Remove(top);
            RemoveLogicalChild(top);
            VisiblePage?.SendAppearing();
            return top;
        }
    }

    public class ResourceDictionary : IDictionary<string, object>
    {
        readonly Dictionary<string, object> _values = new Dictionary<string, object>();

        public object this[string key]
        {
            get => _values.TryGetValue(key, out var value)
                ? value
                : throw new KeyNotFoundException($"The resource '{key}' is not present in the dictionary.");
            set => _values[key] = value;
        }

        public int Count => _values.Count;

        public void Add(string key, object value) => _values.Add(key, value);

        /// <summary>A style without a key (XAML), kept under its target type's full name.</summary>
        public void Add(Style implicitStyle) => _values[implicitStyle.TargetType.FullName] = implicitStyle;

        public bool ContainsKey(string key) => _values.ContainsKey(key);

        public bool TryGetValue(string key, out object value) => _values.TryGetValue(key, out value);

        public IEnumerator<KeyValuePair<string, object>> GetEnumerator() => _values.GetEnumerator();

        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();

        // the rest of IDictionary, for code that takes the app's resources as a plain dictionary
        public ICollection<string> Keys => _values.Keys;

        public ICollection<object> Values => _values.Values;

        public bool IsReadOnly => false;

        public bool Remove(string key) => _values.Remove(key);

        public void Clear() => _values.Clear();

        void ICollection<KeyValuePair<string, object>>.Add(KeyValuePair<string, object> item) => _values.Add(item.Key, item.Value);

        bool ICollection<KeyValuePair<string, object>>.Contains(KeyValuePair<string, object> item) => ((ICollection<KeyValuePair<string, object>>)_values).Contains(item);

        void ICollection<KeyValuePair<string, object>>.CopyTo(KeyValuePair<string, object>[] array, int index) => ((ICollection<KeyValuePair<string, object>>)_values).CopyTo(array, index);

        bool ICollection<KeyValuePair<string, object>>.Remove(KeyValuePair<string, object> item) => ((ICollection<KeyValuePair<string, object>>)_values).Remove(item);
    }

    [ContentProperty("Setters")]
    public sealed class Style
    {
        public Style(Type targetType)
        {
            TargetType = targetType ?? throw new ArgumentNullException(nameof(targetType));
        }

        public Type TargetType { get; }

        public bool ApplyToDerivedTypes { get; set; }

        public IList<Setter> Setters { get; } = new List<Setter>();

        internal void ApplyTo(BindableObject target)
        {
            foreach (var setter in Setters)
            {
                if (setter.Value is BindingBase binding)
                    target.SetBinding(setter.Property, binding);
                else
                    target.SetValueCore(setter.Property, setter.Value, null);
            }
        }
    }

    [ContentProperty("Value")]
    public sealed class Setter
    {
        public BindableProperty Property { get; set; }

        public object Value { get; set; }
    }
}

namespace Xamarin.Forms.Internals
{
    /// <summary>StaticResource lookup: the Resources of the element and its parents, then Application.Current's.</summary>
    public static class ResourceLookup
    {
        public static bool TryFind(Element start, string key, out object value)
        {
            for (var e = start; e != null; e = e.Parent)
            {
                var resources = e is VisualElement visual ? visual.ResourcesOrNull : (e as Application)?.ResourcesOrNull;
                if (resources != null && resources.TryGetValue(key, out value))
                    return true;
            }
            var app = Application.Current?.ResourcesOrNull;
            if (app != null && app.TryGetValue(key, out value))
                return true;
            value = null;
            return false;
        }
    }
}
