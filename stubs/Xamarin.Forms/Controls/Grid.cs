// Stand-in for Xamarin.Forms (not served here): only the members this project calls, written from its callers.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;

namespace Xamarin.Forms
{
    public class Grid : Layout<View>
    {
        /// <summary>
        /// None of these attached properties validates its value here, so a negative Row or Column,
        /// or a span below 1, is stored. Xamarin.Forms rejects such values with ArgumentException.
        /// </summary>
        public static readonly BindableProperty RowProperty = BindableProperty.CreateAttached("Row", typeof(int), typeof(Grid), 0);
        public static readonly BindableProperty ColumnProperty = BindableProperty.CreateAttached("Column", typeof(int), typeof(Grid), 0);
        public static readonly BindableProperty RowSpanProperty = BindableProperty.CreateAttached("RowSpan", typeof(int), typeof(Grid), 1);
        public static readonly BindableProperty ColumnSpanProperty = BindableProperty.CreateAttached("ColumnSpan", typeof(int), typeof(Grid), 1);
        public static readonly BindableProperty RowSpacingProperty = BindableProperty.Create(nameof(RowSpacing), typeof(double), typeof(Grid), 6d);
        public static readonly BindableProperty ColumnSpacingProperty = BindableProperty.Create(nameof(ColumnSpacing), typeof(double), typeof(Grid), 6d);
        public static readonly BindableProperty RowDefinitionsProperty = BindableProperty.Create(nameof(RowDefinitions), typeof(RowDefinitionCollection), typeof(Grid), null,
            propertyChanged: (b, o, n) => ((Grid)b).OnDefinitionsChanged(o as IEnumerable, n as IEnumerable),
            defaultValueCreator: b => ((Grid)b).Hook(new RowDefinitionCollection()));
        public static readonly BindableProperty ColumnDefinitionsProperty = BindableProperty.Create(nameof(ColumnDefinitions), typeof(ColumnDefinitionCollection), typeof(Grid), null,
            propertyChanged: (b, o, n) => ((Grid)b).OnDefinitionsChanged(o as IEnumerable, n as IEnumerable),
            defaultValueCreator: b => ((Grid)b).Hook(new ColumnDefinitionCollection()));

        public Grid()
        {
            Children = new GridList(base.Children);
        }

        public new IGridList<View> Children { get; }

        public RowDefinitionCollection RowDefinitions { get => (RowDefinitionCollection)GetValue(RowDefinitionsProperty); set => SetValue(RowDefinitionsProperty, value); }
        public ColumnDefinitionCollection ColumnDefinitions { get => (ColumnDefinitionCollection)GetValue(ColumnDefinitionsProperty); set => SetValue(ColumnDefinitionsProperty, value); }
        public double RowSpacing { get => (double)GetValue(RowSpacingProperty); set => SetValue(RowSpacingProperty, value); }
        public double ColumnSpacing { get => (double)GetValue(ColumnSpacingProperty); set => SetValue(ColumnSpacingProperty, value); }

        public static int GetRow(BindableObject bindable) => (int)bindable.GetValue(RowProperty);
        public static void SetRow(BindableObject bindable, int value) => bindable.SetValue(RowProperty, value);
        public static int GetColumn(BindableObject bindable) => (int)bindable.GetValue(ColumnProperty);
        public static void SetColumn(BindableObject bindable, int value) => bindable.SetValue(ColumnProperty, value);
        public static int GetRowSpan(BindableObject bindable) => (int)bindable.GetValue(RowSpanProperty);
        public static void SetRowSpan(BindableObject bindable, int value) => bindable.SetValue(RowSpanProperty, value);
        public static int GetColumnSpan(BindableObject bindable) => (int)bindable.GetValue(ColumnSpanProperty);
        public static void SetColumnSpan(BindableObject bindable, int value) => bindable.SetValue(ColumnSpanProperty, value);

        // the row and column definitions are no elements: they take the grid's BindingContext from it
        T Hook<T>(T definitions) where T : IEnumerable
        {
            OnDefinitionsChanged(null, definitions);
            return definitions;
        }

        void OnDefinitionsChanged(IEnumerable oldDefinitions, IEnumerable newDefinitions)
        {
            if (oldDefinitions is IDefinitionOwner oldOwner)
            {
                oldOwner.ItemAdded -= OnDefinitionAdded;
            }
            if (newDefinitions is IDefinitionOwner newOwner)
            {
                newOwner.ItemAdded += OnDefinitionAdded;
                foreach (BindableObject definition in newDefinitions)
                {
                    OnDefinitionAdded(definition);
                }
            }
        }

        void OnDefinitionAdded(BindableObject definition) => SetInheritedBindingContext(definition, BindingContext);

        internal override IEnumerable<BindableObject> InheritingChildren =>
            base.InheritingChildren.Concat(RowDefinitions).Concat(ColumnDefinitions);

        public interface IGridList<T> : IList<T> where T : View
        {
            void Add(View view, int left, int top);
        }

        sealed class GridList : IGridList<View>
        {
            readonly IList<View> _inner;

            public GridList(IList<View> inner)
            {
                _inner = inner;
            }

            /// <summary>
            /// There is no range check here, so a negative left or top is stored, where
            /// Xamarin.Forms throws ArgumentOutOfRangeException. Existing RowSpan and ColumnSpan
            /// values are also kept, while Xamarin.Forms resets both to 1.
            /// </summary>
            public void Add(View view, int left, int top)
            {
                SetColumn(view, left);
                SetRow(view, top);
                _inner.Add(view);
            }

            public View this[int index] { get => _inner[index]; set => _inner[index] = value; }
            public int Count => _inner.Count;
            public bool IsReadOnly => _inner.IsReadOnly;
            public void Add(View item) => _inner.Add(item);
            public void Clear() => _inner.Clear();
            public bool Contains(View item) => _inner.Contains(item);
            public void CopyTo(View[] array, int arrayIndex) => _inner.CopyTo(array, arrayIndex);
            public IEnumerator<View> GetEnumerator() => _inner.GetEnumerator();
            IEnumerator IEnumerable.GetEnumerator() => _inner.GetEnumerator();
            public int IndexOf(View item) => _inner.IndexOf(item);
            public void Insert(int index, View item) => _inner.Insert(index, item);
            public bool Remove(View item) => _inner.Remove(item);
            public void RemoveAt(int index) => _inner.RemoveAt(index);
        }
    }

    interface IDefinitionOwner
    {
        event Action<BindableObject> ItemAdded;
    }

    public class DefinitionCollection<T> : Collection<T>, IDefinitionOwner where T : BindableObject
    {
        event Action<BindableObject> ItemAdded;

        event Action<BindableObject> IDefinitionOwner.ItemAdded
        {
            add => ItemAdded += value;
            remove => ItemAdded -= value;
        }

        protected override void InsertItem(int index, T item)
        {
            base.InsertItem(index, item);
            ItemAdded?.Invoke(item);
        }

        protected override void SetItem(int index, T item)
        {
            base.SetItem(index, item);
            ItemAdded?.Invoke(item);
        }
    }

    public sealed class RowDefinitionCollection : DefinitionCollection<RowDefinition>
    {
    }

    public sealed class ColumnDefinitionCollection : DefinitionCollection<ColumnDefinition>
    {
    }

    public sealed class RowDefinition : BindableObject
    {
        public static readonly BindableProperty HeightProperty = BindableProperty.Create(nameof(Height), typeof(GridLength), typeof(RowDefinition), GridLength.Star);

        public GridLength Height { get => (GridLength)GetValue(HeightProperty); set => SetValue(HeightProperty, value); }
    }

    public sealed class ColumnDefinition : BindableObject
    {
        public static readonly BindableProperty WidthProperty = BindableProperty.Create(nameof(Width), typeof(GridLength), typeof(ColumnDefinition), GridLength.Star);

        public GridLength Width { get => (GridLength)GetValue(WidthProperty); set => SetValue(WidthProperty, value); }
    }
}
