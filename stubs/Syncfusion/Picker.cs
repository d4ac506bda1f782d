// Stand-in for Syncfusion Essential Studio for Xamarin (not served here): only the members this project calls, written from its callers.
using System;
using Xamarin.Forms;

namespace Syncfusion.SfPicker.XForms
{
    public enum PickerMode
    {
        Dialog
    }

    public class SelectionChangedEventArgs : EventArgs
    {
        internal SelectionChangedEventArgs(object oldValue, object newValue)
        {
            OldValue = oldValue;
            NewValue = newValue;
        }

        public object OldValue { get; }

        public object NewValue { get; }
    }

    /// <summary>A picker without drawing: SelectedItem (one value per column) raises SelectionChanged; while IsOpen the
    /// dialog's buttons are in the element tree: the FooterView, else (ShowFooter) its own CANCEL (back to the selection
    /// it opened with) and OK, which close it.</summary>
    public class SfPicker : View
    {
        public static readonly BindableProperty SelectedItemProperty = BindableProperty.Create(nameof(SelectedItem), typeof(object), typeof(SfPicker), null, BindingMode.TwoWay,
            propertyChanged: (b, o, n) => ((SfPicker)b).SelectionChanged?.Invoke(b, new SelectionChangedEventArgs(o, n)));

        /// <summary>
        /// Header, column header, size, mode and colour settings, like ItemsSource below, are
        /// stored but never read in this stub, unlike SfPicker, which shows its items in a dialog
        /// laid out and coloured by them.
        /// </summary>
        public static readonly BindableProperty ItemsSourceProperty = BindableProperty.Create(nameof(ItemsSource), typeof(object), typeof(SfPicker), null);

        public static readonly BindableProperty IsOpenProperty = BindableProperty.Create(nameof(IsOpen), typeof(bool), typeof(SfPicker), false, BindingMode.TwoWay,
            propertyChanged: (b, o, n) => ((SfPicker)b).OpenOrClose((bool)n));

        private View _footerView;
        private View _shownFooter;
        private object _openedWith;

        public event EventHandler<SelectionChangedEventArgs> SelectionChanged;

        public object SelectedItem
        {
            get => GetValue(SelectedItemProperty);
            set => SetValue(SelectedItemProperty, value);
        }

        public object ItemsSource
        {
            get => GetValue(ItemsSourceProperty);
            set => SetValue(ItemsSourceProperty, value);
        }

        public bool IsOpen
        {
            get => (bool)GetValue(IsOpenProperty);
            set => SetValue(IsOpenProperty, value);
        }

        public View FooterView
        {
            get => _footerView;
            set
            {
                _footerView = value;
                if (IsOpen) OpenOrClose(true);
            }
        }

        public object ColumnHeaderText { get; set; }

        public string HeaderText { get; set; }

        public bool ShowHeader { get; set; }

        public bool ShowFooter { get; set; }

        public bool ShowColumnHeader { get; set; }

        public double ColumnHeaderHeight { get; set; }

        public double PickerHeight { get; set; }

        public double PickerWidth { get; set; }

        public PickerMode PickerMode { get; set; }

        public Color HeaderBackgroundColor { get; set; }

        public Color SelectedItemTextColor { get; set; }

        public Color CancelButtonTextColor { get; set; }

        public Color OKButtonTextColor { get; set; }

        private void OpenOrClose(bool open)
        {
            if (_shownFooter != null) RemoveLogicalChild(_shownFooter);
            _shownFooter = null;
            if (!open) return;
            _openedWith = SelectedItem;
            _shownFooter = _footerView ?? (ShowFooter ? OwnFooter() : null);
            if (_shownFooter != null) AddLogicalChild(_shownFooter);
        }

        private View OwnFooter()
        {
            var cancel = new Button { Text = "CANCEL" };
            cancel.Clicked += (sender, e) =>
            {
                SelectedItem = _openedWith;
                IsOpen = false;
            };
            var ok = new Button { Text = "OK" };
            ok.Clicked += (sender, e) => IsOpen = false;
            return new StackLayout { Orientation = StackOrientation.Horizontal, Children = { cancel, ok } };
        }
    }
}
