/*
 * Centres one bold, header-size label inside 15/12 padding and feeds it from two bindable
 * properties: Title for the text and TitleColor for its colour.
 */
using Shared.Core.Resources;
using Xamarin.Forms;

namespace Shared.Business.Form
{
    /// <summary>
    /// The title bar of a dashboard tab.
    /// </summary>
    public class HeaderDashboard : ContentView
    {
        /// <summary>
        /// Each callback writes only its own property of the label. The defaults, null and
        /// Color.Default, match the label's own defaults, so nothing needs to reach the label
        /// before the first set, and a Color.Default title colour leaves the platform's text
        /// colour.
        /// </summary>
        public static readonly BindableProperty TitleProperty = BindableProperty.Create(nameof(Title), typeof(string), typeof(HeaderDashboard), null,
            propertyChanged: (bindable, oldValue, newValue) => ((HeaderDashboard)bindable)._title.Text = (string)newValue);

        public static readonly BindableProperty TitleColorProperty = BindableProperty.Create(nameof(TitleColor), typeof(Color), typeof(HeaderDashboard), Color.Default,
            propertyChanged: (bindable, oldValue, newValue) => ((HeaderDashboard)bindable)._title.TextColor = (Color)newValue);

        private readonly Label _title;

        public HeaderDashboard()
        {
            _title = new Label
            {
                FontSize = FontDimen.Header,
                FontAttributes = FontAttributes.Bold,
                HorizontalOptions = LayoutOptions.Center,
                VerticalOptions = LayoutOptions.Center
            };
            Padding = new Thickness(15, 12);
            Content = _title;
        }

        public string Title
        {
            get => (string)GetValue(TitleProperty);
            set => SetValue(TitleProperty, value);
        }

        public Color TitleColor
        {
            get => (Color)GetValue(TitleColorProperty);
            set => SetValue(TitleColorProperty, value);
        }
    }
}
