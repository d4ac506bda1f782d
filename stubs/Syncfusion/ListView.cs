// Stand-in for Syncfusion Essential Studio for Xamarin (not served here): only the members this project calls, written from its callers.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Linq;
using System.Windows.Input;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Internals;

namespace Syncfusion.ListView.XForms
{
    public enum ItemType
    {
        Record
    }

    public enum SelectionMode
    {
        None,
        SingleDeselect,
        Multiple
    }

    public enum AutoFitMode
    {
        None,
        Height,
        DynamicHeight
    }

    public enum Orientation
    {
        Vertical,
        Horizontal
    }

    public enum TouchGesture
    {
        Tap
    }

    public enum LoadMoreOption
    {
        Manual,
        Auto,
        AutoOnScroll
    }

    public abstract class LayoutBase
    {
    }

    public class GridLayout : LayoutBase
    {
        public int SpanCount { get; set; } = 1;
    }

    public class ItemTappedEventArgs : EventArgs
    {
        internal ItemTappedEventArgs(ItemType itemType, object itemData)
        {
            ItemType = itemType;
            ItemData = itemData;
        }

        public ItemType ItemType { get; }

        public object ItemData { get; }
    }

    /// <summary>
    /// A list without drawing: one element per record made from ItemTemplate (BindingContext = the record), after
    /// the header and, when DataSource.GroupDescriptors has a descriptor, under one GroupHeaderTemplate row per group;
    /// rebuilt when ItemsSource, its content, a template or the grouping changes.
    /// Host hooks: ItemViews (the record rows, in order), TapItem(n) (a touch on row n) and LoadMore().
    /// </summary>
    public class SfListView : Layout
    {
        public static readonly BindableProperty ItemsSourceProperty = BindableProperty.Create(nameof(ItemsSource), typeof(IEnumerable), typeof(SfListView), null,
            propertyChanged: (b, o, n) => ((SfListView)b).Follow(n as INotifyCollectionChanged));

        public static readonly BindableProperty ItemTemplateProperty = BindableProperty.Create(nameof(ItemTemplate), typeof(DataTemplate), typeof(SfListView), null,
            propertyChanged: Rebuild);

        public static readonly BindableProperty HeaderTemplateProperty = BindableProperty.Create(nameof(HeaderTemplate), typeof(DataTemplate), typeof(SfListView), null,
            propertyChanged: Rebuild);

        public static readonly BindableProperty FooterTemplateProperty = BindableProperty.Create(nameof(FooterTemplate), typeof(DataTemplate), typeof(SfListView), null,
            propertyChanged: Rebuild);

        public static readonly BindableProperty GroupHeaderTemplateProperty = BindableProperty.Create(nameof(GroupHeaderTemplate), typeof(DataTemplate), typeof(SfListView), null,
            propertyChanged: Rebuild);

        public static readonly BindableProperty TapCommandProperty = BindableProperty.Create(nameof(TapCommand), typeof(ICommand), typeof(SfListView), null);

        public static readonly BindableProperty LoadMoreCommandProperty = BindableProperty.Create(nameof(LoadMoreCommand), typeof(ICommand), typeof(SfListView), null);

        public static readonly BindableProperty LoadMoreCommandParameterProperty = BindableProperty.Create(nameof(LoadMoreCommandParameter), typeof(object), typeof(SfListView), null);

        public static readonly BindableProperty IsBusyProperty = BindableProperty.Create(nameof(IsBusy), typeof(bool), typeof(SfListView), false);

        public static readonly BindableProperty ItemSizeProperty = BindableProperty.Create(nameof(ItemSize), typeof(double), typeof(SfListView), -1d);

        private readonly List<Element> _rows = new List<Element>();
        private readonly List<Element> _itemViews = new List<Element>();
        private readonly List<object> _records = new List<object>();
        private global::Syncfusion.DataSource.DataSource _dataSource;
        private INotifyCollectionChanged _followed;

        public SfListView()
        {
            DataSource = new global::Syncfusion.DataSource.DataSource();
        }

        public event EventHandler<ItemTappedEventArgs> ItemTapped;

        public IEnumerable ItemsSource
        {
            get => (IEnumerable)GetValue(ItemsSourceProperty);
            set => SetValue(ItemsSourceProperty, value);
        }

        public DataTemplate ItemTemplate
        {
            get => (DataTemplate)GetValue(ItemTemplateProperty);
            set => SetValue(ItemTemplateProperty, value);
        }

        public DataTemplate HeaderTemplate
        {
            get => (DataTemplate)GetValue(HeaderTemplateProperty);
            set => SetValue(HeaderTemplateProperty, value);
        }

        public DataTemplate FooterTemplate
        {
            get => (DataTemplate)GetValue(FooterTemplateProperty);
            set => SetValue(FooterTemplateProperty, value);
        }

        public DataTemplate GroupHeaderTemplate
        {
            get => (DataTemplate)GetValue(GroupHeaderTemplateProperty);
            set => SetValue(GroupHeaderTemplateProperty, value);
        }

        /// <summary>Runs on a tap of a record, with its ItemTappedEventArgs as parameter.</summary>
        public ICommand TapCommand
        {
            get => (ICommand)GetValue(TapCommandProperty);
            set => SetValue(TapCommandProperty, value);
        }

        public ICommand LoadMoreCommand
        {
            get => (ICommand)GetValue(LoadMoreCommandProperty);
            set => SetValue(LoadMoreCommandProperty, value);
        }

        public object LoadMoreCommandParameter
        {
            get => GetValue(LoadMoreCommandParameterProperty);
            set => SetValue(LoadMoreCommandParameterProperty, value);
        }

        public bool IsBusy
        {
            get => (bool)GetValue(IsBusyProperty);
            set => SetValue(IsBusyProperty, value);
        }

        public double ItemSize
        {
            get => (double)GetValue(ItemSizeProperty);
            set => SetValue(ItemSizeProperty, value);
        }

        public global::Syncfusion.DataSource.DataSource DataSource
        {
            get => _dataSource;
            set
            {
                if (_dataSource != null) _dataSource.GroupDescriptors.CollectionChanged -= OnSourceChanged;
                _dataSource = value;
                if (_dataSource != null) _dataSource.GroupDescriptors.CollectionChanged += OnSourceChanged;
                Rebuild();
            }
        }

        /// <summary>
        /// These swipe, selection, sizing, spacing, layout and scrolling settings are only stored:
        /// nothing is laid out, swiped or scrolled here, while Syncfusion's list applies each of
        /// them.
        /// </summary>
        public DataTemplate RightSwipeTemplate { get; set; }

        public bool AllowSwiping { get; set; }

        public SelectionMode SelectionMode { get; set; }

        public TouchGesture SelectionGesture { get; set; }

        public Color SelectionBackgroundColor { get; set; }

        public AutoFitMode AutoFitMode { get; set; }

        public Orientation Orientation { get; set; }

        public LayoutBase LayoutManager { get; set; }

        public LoadMoreOption LoadMoreOption { get; set; }

        public Thickness ItemSpacing { get; set; }

        public bool IsScrollBarVisible { get; set; } = true;

        public bool IsScrollingEnabled { get; set; } = true;

        /// <summary>Host hook: the rows of the records, in the order shown (a row is a View or a ViewCell).</summary>
        public IReadOnlyList<Element> ItemViews => _itemViews;

        /// <summary>Host hook: a touch on record row <paramref name="index"/>: raises ItemTapped, then runs TapCommand.</summary>
        public void TapItem(int index)
        {
            // A tap here raises ItemTapped and TapCommand but selects nothing, whereas
            // Syncfusion's list also selects the tapped item when its SelectionMode allows it.
            var args = new ItemTappedEventArgs(ItemType.Record, _records[index]);
            ItemTapped?.Invoke(this, args);
            var command = TapCommand;
            if (command != null && command.CanExecute(args))
            {
                command.Execute(args);
            }
        }

        /// <summary>Host hook: the list reached its end (or its load-more button was pressed).</summary>
        public void LoadMore()
        {
            // LoadMoreOption and IsBusy are ignored: the command runs only when the host calls
            // LoadMore, whereas Syncfusion's list starts loading itself according to
            // LoadMoreOption and shows a busy indicator.
            var command = LoadMoreCommand;
            var parameter = LoadMoreCommandParameter;
            if (command != null && command.CanExecute(parameter))
            {
                command.Execute(parameter);
            }
        }

        private void Follow(INotifyCollectionChanged source)
        {
            if (_followed != null) _followed.CollectionChanged -= OnSourceChanged;
            _followed = source;
            if (_followed != null) _followed.CollectionChanged += OnSourceChanged;
            Rebuild();
        }

        private void OnSourceChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            if (MainThread.IsMainThread)
            {
                Rebuild();
            }
            else
            {
                MainThread.BeginInvokeOnMainThread(Rebuild);
            }
        }

        private static void Rebuild(BindableObject bindable, object oldValue, object newValue) => ((SfListView)bindable).Rebuild();

        /// <summary>
        /// Every change here rebuilds all rows from scratch and makes a row for every record at
        /// once, whereas Syncfusion's list updates only the items that changed and creates rows for
        /// those in view.
        /// </summary>
        private void Rebuild()
        {
            foreach (var row in _rows)
            {
                RemoveLogicalChild(row);
            }
            _rows.Clear();
            _itemViews.Clear();
            _records.Clear();

            AddRow(HeaderTemplate, null);
            var items = ItemsSource?.Cast<object>().ToList() ?? new List<object>();
            var grouping = DataSource?.GroupDescriptors.FirstOrDefault();
            if (grouping == null)
            {
                foreach (var item in items) AddRecord(item);
            }
            else
            {
                var groups = new List<global::Syncfusion.DataSource.GroupResult>();
                foreach (var item in items)
                {
                    var key = grouping.KeyOf(item);
                    var group = groups.FirstOrDefault(g => Equals(g.Key, key));
                    if (group == null) groups.Add(group = new global::Syncfusion.DataSource.GroupResult(key));
                    group.Items.Add(item);
                }
                foreach (var group in groups)
                {
                    AddRow(GroupHeaderTemplate, group);
                    foreach (var item in group.Items) AddRecord(item);
                }
            }
            AddRow(FooterTemplate, null);
        }

        private void AddRecord(object item)
        {
            var row = AddRow(ItemTemplate, item);
            if (row == null) return;
            _itemViews.Add(row);
            _records.Add(item);
        }

        // a header or footer row (no context given) takes the list's BindingContext
        private Element AddRow(DataTemplate template, object context)
        {
            if (template == null) return null;
            var row = template.CreateContent(context, this) as Element
                      ?? throw new InvalidOperationException("An SfListView template must make a View or a ViewCell.");
            if (context != null) row.BindingContext = context;
            _rows.Add(row);
            AddLogicalChild(row);
            return row;
        }
    }
}

namespace Syncfusion.ListView.XForms.Control.Helpers
{
    // imported by the project with nothing used from it: the namespace only has to exist
    internal static class NamespaceMarker
    {
    }
}

namespace Syncfusion.XForms.ListView
{
    // imported by the project with nothing used from it: the namespace only has to exist
    internal static class NamespaceMarker
    {
    }
}
