// Stand-in for Xamarin.Forms (not served here): only the members this project calls, written from its callers.
using System;
using System.Collections;
using System.Collections.Generic;

namespace Xamarin.Forms
{
    [TypeConverter(typeof(VisualTypeConverter))]
    public interface IVisual
    {
    }

    public static class VisualMarker
    {
        sealed class Marker : IVisual
        {
            public Marker(string name) => Name = name;

            public string Name { get; }

            public override string ToString() => Name;
        }

        public static IVisual MatchParent { get; } = new Marker(nameof(MatchParent));

        public static IVisual Default { get; } = new Marker(nameof(Default));

        public static IVisual Material { get; } = new Marker(nameof(Material));
    }

    public sealed class VisualTypeConverter : TypeConverter
    {
        public override object ConvertFromInvariantString(string value)
        {
            // Only the three built-in names convert here. Xamarin.Forms also resolves custom
            // IVisual types by name.
            switch (value?.Trim())
            {
                case "Material": return VisualMarker.Material;
                case "Default": return VisualMarker.Default;
                case "MatchParent": return VisualMarker.MatchParent;
                default: throw new InvalidOperationException($"Cannot convert \"{value}\" into {typeof(IVisual)}");
            }
        }
    }

    /// <summary>A list that tells its owner when items come and go (used to keep the element tree).</summary>
    internal sealed class OwnedList<T> : IList<T>
    {
        readonly List<T> _items = new List<T>();
        readonly Action<T, int> _added;
        readonly Action<T> _removed;

        public OwnedList(Action<T, int> added, Action<T> removed)
        {
            _added = added;
            _removed = removed;
        }

        public T this[int index]
        {
            get => _items[index];
            set
            {
                var old = _items[index];
                _items[index] = value;
                _removed(old);
                _added(value, index);
            }
        }

        public int Count => _items.Count;

        public bool IsReadOnly => false;

        public void Add(T item) => Insert(_items.Count, item);

        public void Insert(int index, T item)
        {
            _items.Insert(index, item);
            _added(item, index);
        }

        public bool Remove(T item)
        {
            if (!_items.Remove(item))
                return false;
            _removed(item);
            return true;
        }

        public void RemoveAt(int index) => Remove(_items[index]);

        public void Clear()
        {
            var old = _items.ToArray();
            _items.Clear();
            foreach (var item in old)
                _removed(item);
        }

        public bool Contains(T item) => _items.Contains(item);

        public int IndexOf(T item) => _items.IndexOf(item);

        public void CopyTo(T[] array, int arrayIndex) => _items.CopyTo(array, arrayIndex);

        public IEnumerator<T> GetEnumerator() => _items.GetEnumerator();

        IEnumerator IEnumerable.GetEnumerator() => _items.GetEnumerator();
    }

    public abstract class Element : BindableObject
    {
        readonly List<Element> _logicalChildren = new List<Element>();
        Element _parent;

        public Guid Id { get; } = Guid.NewGuid();

        public string StyleId { get; set; }

        /// <summary>Setting it also puts the element in its new parent's LogicalChildren (and out of the old one's).</summary>
        public Element Parent
        {
            get => _parent;
            // Xamarin.Forms' setter only links the element to its parent and calls OnParentSet. It
            // does not add the element to the parent's logical children, as AttachTo does here.
            set => AttachTo(value, null);
        }

        /// <summary>The children in the element tree (views, gesture recognizers, toolbar items, pages...), in the
        /// order they sit; they take this element's BindingContext. The device shell walks the tree with it.</summary>
        public IReadOnlyList<Element> LogicalChildren => _logicalChildren;

        public event EventHandler<ElementEventArgs> ChildAdded;

        internal override IEnumerable<BindableObject> InheritingChildren => _logicalChildren;

        /// <summary>Makes the child part of the tree under this element, before <paramref name="before"/> if given.</summary>
        protected internal void AddLogicalChild(Element child, Element before = null) => child?.AttachTo(this, before);

        protected internal void RemoveLogicalChild(Element child)
        {
            if (child != null && child._parent == this)
                child.AttachTo(null, null);
        }

        void AttachTo(Element parent, Element before)
        {
            var moved = _parent != parent;
            _parent?._logicalChildren.Remove(this);
            _parent = parent;
            if (parent != null)
            {
                parent._logicalChildren.Remove(this);
                var at = before == null ? -1 : parent._logicalChildren.IndexOf(before);
                parent._logicalChildren.Insert(at < 0 ? parent._logicalChildren.Count : at, this);
            }
            if (!moved)
                return;
            SetInheritedBindingContext(this, parent?.BindingContext);
            OnPropertyChanged(nameof(Parent));
            parent?.ChildAdded?.Invoke(parent, new ElementEventArgs(this));
        }
    }

    public class ElementEventArgs : EventArgs
    {
        public ElementEventArgs(Element element)
        {
            Element = element;
        }

        public Element Element { get; }
    }

    public class NavigableElement : Element
    {
        /// <summary>
        /// Only the new style is applied and the old one is not unapplied. Xamarin.Forms takes back
        /// the old style's setters and also merges in class and implicit styles.
        /// </summary>
        public static readonly BindableProperty StyleProperty = BindableProperty.Create(nameof(Style), typeof(Style), typeof(NavigableElement), null,
            propertyChanged: (bindable, oldValue, newValue) => ((Style)newValue)?.ApplyTo(bindable));

        INavigation _navigation;

        public INavigation Navigation => _navigation ??= new NavigationProxy(this);

        public Style Style
        {
            get => (Style)GetValue(StyleProperty);
            set => SetValue(StyleProperty, value);
        }
    }

    public abstract class Behavior : BindableObject
    {
        internal void AttachTo(BindableObject bindable) => OnAttachedTo(bindable);

        internal void DetachFrom(BindableObject bindable) => OnDetachingFrom(bindable);

        protected virtual void OnAttachedTo(BindableObject bindable)
        {
        }

        protected virtual void OnDetachingFrom(BindableObject bindable)
        {
        }
    }

    public abstract class Behavior<T> : Behavior where T : BindableObject
    {
        protected override void OnAttachedTo(BindableObject bindable)
        {
            base.OnAttachedTo(bindable);
            // A bindable of the wrong type fails this cast with InvalidCastException.
            // Xamarin.Forms checks AssociatedType first and throws InvalidOperationException.
            OnAttachedTo((T)bindable);
        }

        protected override void OnDetachingFrom(BindableObject bindable)
        {
            OnDetachingFrom((T)bindable);
            base.OnDetachingFrom(bindable);
        }

        protected virtual void OnAttachedTo(T bindable)
        {
        }

        protected virtual void OnDetachingFrom(T bindable)
        {
        }
    }

    public class VisualElement : NavigableElement
    {
        public static readonly BindableProperty IsVisibleProperty = BindableProperty.Create(nameof(IsVisible), typeof(bool), typeof(VisualElement), true);
        public static readonly BindableProperty IsEnabledProperty = BindableProperty.Create(nameof(IsEnabled), typeof(bool), typeof(VisualElement), true);
        /// <summary>
        /// There is no coercion here, so an Opacity outside 0 to 1 is kept as given. Xamarin.Forms
        /// clamps it, so 1.5 reads back as 1 there.
        /// </summary>
        public static readonly BindableProperty OpacityProperty = BindableProperty.Create(nameof(Opacity), typeof(double), typeof(VisualElement), 1d);
        public static readonly BindableProperty WidthRequestProperty = BindableProperty.Create(nameof(WidthRequest), typeof(double), typeof(VisualElement), -1d);
        public static readonly BindableProperty HeightRequestProperty = BindableProperty.Create(nameof(HeightRequest), typeof(double), typeof(VisualElement), -1d);
        public static readonly BindableProperty MinimumHeightRequestProperty = BindableProperty.Create(nameof(MinimumHeightRequest), typeof(double), typeof(VisualElement), -1d);
        public static readonly BindableProperty BackgroundColorProperty = BindableProperty.Create(nameof(BackgroundColor), typeof(Color), typeof(VisualElement), Color.Default);
        public static readonly BindableProperty InputTransparentProperty = BindableProperty.Create(nameof(InputTransparent), typeof(bool), typeof(VisualElement), false);
        public static readonly BindableProperty FlowDirectionProperty = BindableProperty.Create(nameof(FlowDirection), typeof(FlowDirection), typeof(VisualElement), FlowDirection.MatchParent);
        public static readonly BindableProperty VisualProperty = BindableProperty.Create(nameof(Visual), typeof(IVisual), typeof(VisualElement), VisualMarker.MatchParent);
        public static readonly BindableProperty AnchorXProperty = BindableProperty.Create(nameof(AnchorX), typeof(double), typeof(VisualElement), .5d);
        public static readonly BindableProperty AnchorYProperty = BindableProperty.Create(nameof(AnchorY), typeof(double), typeof(VisualElement), .5d);
        public static readonly BindableProperty RotationProperty = BindableProperty.Create(nameof(Rotation), typeof(double), typeof(VisualElement), 0d);

        ResourceDictionary _resources;
        IList<Behavior> _behaviors;

        public event EventHandler SizeChanged;

        public bool IsVisible { get => (bool)GetValue(IsVisibleProperty); set => SetValue(IsVisibleProperty, value); }

        public bool IsEnabled { get => (bool)GetValue(IsEnabledProperty); set => SetValue(IsEnabledProperty, value); }

        public double Opacity { get => (double)GetValue(OpacityProperty); set => SetValue(OpacityProperty, value); }

        public double WidthRequest { get => (double)GetValue(WidthRequestProperty); set => SetValue(WidthRequestProperty, value); }

        public double HeightRequest { get => (double)GetValue(HeightRequestProperty); set => SetValue(HeightRequestProperty, value); }

        public double MinimumHeightRequest { get => (double)GetValue(MinimumHeightRequestProperty); set => SetValue(MinimumHeightRequestProperty, value); }

        public Color BackgroundColor { get => (Color)GetValue(BackgroundColorProperty); set => SetValue(BackgroundColorProperty, value); }

        public bool InputTransparent { get => (bool)GetValue(InputTransparentProperty); set => SetValue(InputTransparentProperty, value); }

        public FlowDirection FlowDirection { get => (FlowDirection)GetValue(FlowDirectionProperty); set => SetValue(FlowDirectionProperty, value); }

        public IVisual Visual { get => (IVisual)GetValue(VisualProperty); set => SetValue(VisualProperty, value); }

        public double AnchorX { get => (double)GetValue(AnchorXProperty); set => SetValue(AnchorXProperty, value); }

        public double AnchorY { get => (double)GetValue(AnchorYProperty); set => SetValue(AnchorYProperty, value); }

        public double Rotation { get => (double)GetValue(RotationProperty); set => SetValue(RotationProperty, value); }

        /// <summary>Nothing measures here: -1 until Layout gives bounds.</summary>
        public double X { get; private set; }

        public double Y { get; private set; }

        public double Width { get; private set; } = -1;

        public double Height { get; private set; } = -1;

        public bool IsFocused { get; private set; }

        public ResourceDictionary Resources
        {
            get => _resources ??= new ResourceDictionary();
            set => _resources = value;
        }

        internal ResourceDictionary ResourcesOrNull => _resources;

        public IList<Behavior> Behaviors => _behaviors ??= new OwnedList<Behavior>((b, _) => b.AttachTo(this), b => b.DetachFrom(this));

        public bool Focus()
        {
            // No platform takes part here: focus is granted whenever the element is enabled and
            // visible, and no Focused or Unfocused event is raised. Xamarin.Forms asks the
            // renderer instead.
            IsFocused = IsEnabled && IsVisible;
            return IsFocused;
        }

        public void Unfocus() => IsFocused = false;

        /// <summary>
        /// The body is empty here. In Xamarin.Forms it raises MeasureInvalidated so the layout
        /// measures again.
        /// </summary>
        public void InvalidateMeasure()
        {
        }

        /// <summary>Gives the element its bounds (the device shell may do it); raises SizeChanged when the size changes.</summary>
        public void Layout(Rectangle bounds)
        {
            var resized = bounds.Width != Width || bounds.Height != Height;
            // X, Y, Width and Height change here without PropertyChanged, so bindings to them do
            // not update in this stub. In Xamarin.Forms they are read-only bindable properties
            // that notify.
            X = bounds.X;
            Y = bounds.Y;
            Width = bounds.Width;
            Height = bounds.Height;
            if (resized)
                SizeChanged?.Invoke(this, EventArgs.Empty);
        }
    }

    public class View : VisualElement
    {
        public static readonly BindableProperty MarginProperty = BindableProperty.Create(nameof(Margin), typeof(Thickness), typeof(View), default(Thickness));
        public static readonly BindableProperty HorizontalOptionsProperty = BindableProperty.Create(nameof(HorizontalOptions), typeof(LayoutOptions), typeof(View), LayoutOptions.Fill);
        public static readonly BindableProperty VerticalOptionsProperty = BindableProperty.Create(nameof(VerticalOptions), typeof(LayoutOptions), typeof(View), LayoutOptions.Fill);

        IList<IGestureRecognizer> _gestureRecognizers;

        public Thickness Margin { get => (Thickness)GetValue(MarginProperty); set => SetValue(MarginProperty, value); }

        public LayoutOptions HorizontalOptions { get => (LayoutOptions)GetValue(HorizontalOptionsProperty); set => SetValue(HorizontalOptionsProperty, value); }

        public LayoutOptions VerticalOptions { get => (LayoutOptions)GetValue(VerticalOptionsProperty); set => SetValue(VerticalOptionsProperty, value); }

        public IList<IGestureRecognizer> GestureRecognizers => _gestureRecognizers ??=
            new OwnedList<IGestureRecognizer>((g, _) => AddLogicalChild(g as Element), g => RemoveLogicalChild(g as Element));
    }

    public abstract class Layout : View
    {
        public static readonly BindableProperty PaddingProperty = BindableProperty.Create(nameof(Padding), typeof(Thickness), typeof(Layout), default(Thickness));
        public static readonly BindableProperty CascadeInputTransparentProperty = BindableProperty.Create(nameof(CascadeInputTransparent), typeof(bool), typeof(Layout), true);

        public Thickness Padding { get => (Thickness)GetValue(PaddingProperty); set => SetValue(PaddingProperty, value); }

        public bool CascadeInputTransparent { get => (bool)GetValue(CascadeInputTransparentProperty); set => SetValue(CascadeInputTransparentProperty, value); }
    }

    [ContentProperty("Children")]
    public abstract class Layout<T> : Layout where T : View
    {
        readonly OwnedList<T> _children;

        protected Layout()
        {
            _children = new OwnedList<T>(
                (child, index) => AddLogicalChild(child, index + 1 < _children.Count ? _children[index + 1] : null),
                child => RemoveLogicalChild(child));
        }

        public IList<T> Children => _children;
    }

    /// <summary>
    /// The body is empty here. In Xamarin.Forms, TemplatedView carries a ControlTemplate through
    /// which its content is shown.
    /// </summary>
    public class TemplatedView : Layout
    {
    }

    [ContentProperty("Content")]
    public class ContentView : TemplatedView
    {
        public static readonly BindableProperty ContentProperty = BindableProperty.Create(nameof(Content), typeof(View), typeof(ContentView), null,
            propertyChanged: (bindable, oldValue, newValue) =>
            {
                var self = (ContentView)bindable;
                self.RemoveLogicalChild((View)oldValue);
                self.AddLogicalChild((View)newValue);
            });

        public View Content { get => (View)GetValue(ContentProperty); set => SetValue(ContentProperty, value); }
    }
}
