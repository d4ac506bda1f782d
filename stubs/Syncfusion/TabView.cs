// Stand-in for Syncfusion Essential Studio for Xamarin (not served here): only the members this project calls, written from its callers.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using Xamarin.Forms;

namespace Syncfusion.XForms.TabView
{
    public enum TabDisplayMode
    {
        ImageWithText,
        NoHeader
    }

    public enum TabHeaderPosition
    {
        Bottom
    }

    public enum SelectionIndicatorPosition
    {
        Bottom,
        Fill
    }

    public class SelectionIndicatorSettings
    {
        public Color Color { get; set; }

        public SelectionIndicatorPosition Position { get; set; }

        public double StrokeThickness { get; set; }
    }

    public class SelectionChangedEventArgs : EventArgs
    {
        internal SelectionChangedEventArgs(int index)
        {
            Index = index;
        }

        public int Index { get; }
    }

    public class TabItemTappedEventArgs : EventArgs
    {
    }

    /// <summary>
    /// Tabs without drawing: each SfTabItem shows its header (HeaderContent, or its Title as a label), which the device can tap,
    /// unless DisplayMode is NoHeader; only the selected item's Content is in the element tree.
    /// Changing SelectedIndex raises SelectionChanged.
    /// </summary>
    [ContentProperty("Items")]
    public class SfTabView : View
    {
        public static readonly BindableProperty SelectedIndexProperty = BindableProperty.Create(nameof(SelectedIndex), typeof(int), typeof(SfTabView), 0, BindingMode.TwoWay,
            propertyChanged: (b, o, n) =>
            {
                var tabView = (SfTabView)b;
                tabView.Refresh();
                tabView.SelectionChanged?.Invoke(tabView, new SelectionChangedEventArgs((int)n));
            });

        private TabDisplayMode _displayMode;

        public SfTabView()
        {
            Items.CollectionChanged += (sender, e) =>
            {
                foreach (SfTabItem item in e.OldItems ?? new SfTabItem[0]) RemoveLogicalChild(item);
                foreach (SfTabItem item in e.NewItems ?? new SfTabItem[0]) AddLogicalChild(item, Items.Skip(Items.IndexOf(item) + 1).FirstOrDefault());
                Refresh();
            };
        }

        public event EventHandler<SelectionChangedEventArgs> SelectionChanged;

        public event EventHandler<TabItemTappedEventArgs> TabItemTapped;

        public ObservableCollection<SfTabItem> Items { get; } = new ObservableCollection<SfTabItem>();

        public int SelectedIndex
        {
            get => (int)GetValue(SelectedIndexProperty);
            set => SetValue(SelectedIndexProperty, value);
        }

        public TabDisplayMode DisplayMode
        {
            get => _displayMode;
            set
            {
                _displayMode = value;
                Refresh();
            }
        }

        /// <summary>
        /// TabHeaderPosition, VisibleHeaderCount, EnableSwiping and SelectionIndicatorSettings are
        /// stored but never read in this stub, so there is no swiping and no indicator, unlike
        /// SfTabView, which lays out its headers, swipes between tabs and draws the indicator by
        /// them.
        /// </summary>
        public TabHeaderPosition TabHeaderPosition { get; set; }

        public double VisibleHeaderCount { get; set; }

        public bool EnableSwiping { get; set; } = true;

        public SelectionIndicatorSettings SelectionIndicatorSettings { get; set; }

        internal void Tap(SfTabItem item)
        {
            TabItemTapped?.Invoke(this, new TabItemTappedEventArgs());
            SelectedIndex = Items.IndexOf(item);
        }

        private void Refresh()
        {
            for (var i = 0; i < Items.Count; i++)
            {
                Items[i].Show(DisplayMode != TabDisplayMode.NoHeader, i == SelectedIndex);
            }
        }
    }

    public class SfTabItem : View
    {
        private readonly List<Element> _shown = new List<Element>();
        private View _content;
        private View _headerContent;
        private string _title;
        private Label _titleLabel;
        private bool _header;
        private bool _selected;

        public View Content
        {
            get => _content;
            set
            {
                _content = value;
                Show();
            }
        }

        /// <summary>The header view; a tap on it selects the tab (unless the view takes taps itself).</summary>
        public View HeaderContent
        {
            get => _headerContent;
            set
            {
                _headerContent = value;
                if (value != null && !value.GestureRecognizers.OfType<TapGestureRecognizer>().Any())
                {
                    value.GestureRecognizers.Add(TapSelects());
                }
                Show();
            }
        }

        public string Title
        {
            get => _title;
            set
            {
                _title = value;
                Show();
            }
        }

        /// <summary>
        /// TitleFontColor, TitleFontSize and SelectionColor are never read here, so the title label
        /// keeps default styling, unlike SfTabItem, which applies them to its header.
        /// </summary>
        public Color TitleFontColor { get; set; }

        public double TitleFontSize { get; set; }

        public Color SelectionColor { get; set; }

        internal void Show(bool header, bool selected)
        {
            _header = header;
            _selected = selected;
            Show();
        }

        private void Show()
        {
            var wanted = new List<Element>();
            if (_header)
            {
                var header = _headerContent ?? TitleLabel();
                if (header != null) wanted.Add(header);
            }
            if (_selected && _content != null) wanted.Add(_content);
            if (wanted.SequenceEqual(_shown)) return;
            foreach (var element in _shown) RemoveLogicalChild(element);
            _shown.Clear();
            foreach (var element in wanted)
            {
                _shown.Add(element);
                AddLogicalChild(element);
            }
        }

        private Label TitleLabel()
        {
            if (_title == null) return null;
            if (_titleLabel == null)
            {
                _titleLabel = new Label();
                _titleLabel.GestureRecognizers.Add(TapSelects());
            }
            _titleLabel.Text = _title;
            return _titleLabel;
        }

        private TapGestureRecognizer TapSelects()
        {
            var tap = new TapGestureRecognizer();
            tap.Tapped += (sender, args) => (Parent as SfTabView)?.Tap(this);
            return tap;
        }
    }
}
