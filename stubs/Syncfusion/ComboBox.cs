// Stand-in for Syncfusion Essential Studio for Xamarin (not served here): only the members this project calls, written from its callers.
using System.Collections;
using Xamarin.Forms;

namespace Syncfusion.XForms.ComboBox
{
    public enum MultiSelectMode
    {
        None,
        Delimiter,
        Token
    }

    public class SfComboBox : View
    {
        public static readonly BindableProperty DataSourceProperty = BindableProperty.Create(nameof(DataSource), typeof(IEnumerable), typeof(SfComboBox), null);

        /// <summary>
        /// SelectedItem changes here only when it is set from code or a binding, as there is no
        /// drop-down to pick from, unlike Syncfusion's combo box.
        /// </summary>
        public static readonly BindableProperty SelectedItemProperty = BindableProperty.Create(nameof(SelectedItem), typeof(object), typeof(SfComboBox), null, BindingMode.TwoWay);

        public IEnumerable DataSource
        {
            get => (IEnumerable)GetValue(DataSourceProperty);
            set => SetValue(DataSourceProperty, value);
        }

        public object SelectedItem
        {
            get => GetValue(SelectedItemProperty);
            set => SetValue(SelectedItemProperty, value);
        }

        public DataTemplate ItemTemplate { get; set; }

        public string DisplayMemberPath { get; set; }

        public Thickness ItemPadding { get; set; }

        public MultiSelectMode MultiSelectMode { get; set; }

        public Color BorderColor { get; set; }

        public bool ShowBorder { get; set; }

        public bool ShowClearButton { get; set; }

        public double TextSize { get; set; }
    }
}
