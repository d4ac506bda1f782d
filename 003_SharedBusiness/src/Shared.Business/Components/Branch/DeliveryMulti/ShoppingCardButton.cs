/*
 * Draws a 40 by 40 grid with an icon glyph and a small red count badge laid over the icon. Four
 * bindable properties let XAML or code set the count and the icon's text, colour and font. Their
 * change callbacks copy each new value straight into the child views, so the children have no
 * bindings of their own. The badge shows the count only while it is above zero.
 */
using Shared.Business.Form;
using Shared.Core.Resources;
using Shared.Core.Widget;
using Xamarin.Forms;

namespace Shared.Business.Components.Branch.DeliveryMulti
{
    /// <summary>
    /// The shopping-card icon with the number of orders in the card (hidden when none)
    /// </summary>
    public class ShoppingCardButton : Grid
    {
        /// <summary>
        /// The default of 0 matches the badge's hidden start state. Xamarin.Forms skips the
        /// callback when a value does not change, so UpdateBadge first runs only when a different
        /// count is set.
        /// </summary>
        public static readonly BindableProperty BadgeNumberProperty = BindableProperty.Create(nameof(BadgeNumber), typeof(int),
            typeof(ShoppingCardButton), 0, propertyChanged: (b, o, n) => ((ShoppingCardButton)b).UpdateBadge((int)n));

        public static readonly BindableProperty IconTextProperty = BindableProperty.Create(nameof(IconText), typeof(string),
            typeof(ShoppingCardButton), null, propertyChanged: (b, o, n) => ((ShoppingCardButton)b)._icon.Text = (string)n);

        public static readonly BindableProperty IconColorProperty = BindableProperty.Create(nameof(IconColor), typeof(Color),
            typeof(ShoppingCardButton), Color.Default, propertyChanged: (b, o, n) => ((ShoppingCardButton)b)._icon.TextColor = (Color)n);

        public static readonly BindableProperty IconFontFamilyProperty = BindableProperty.Create(nameof(IconFontFamily), typeof(string),
            typeof(ShoppingCardButton), null, propertyChanged: (b, o, n) => ((ShoppingCardButton)b)._icon.FontFamily = (string)n);

        private readonly JIcon _icon;
        private readonly BadgeView _badge;

        public ShoppingCardButton()
        {
            WidthRequest = 40;
            HeightRequest = 40;
            _icon = new JIcon
            {
                FontSize = FontDimen.Large,
                HorizontalOptions = LayoutOptions.Center,
                VerticalOptions = LayoutOptions.Center
            };
            // The badge starts hidden because no callback runs for the default count of 0.
            // End/Start pins it to the top-right corner of the cell.
            _badge = new BadgeView
            {
                BackgroundColor = Color.Red,
                CornerRadius = 8,
                WidthRequest = 16,
                HeightRequest = 16,
                HorizontalOptions = LayoutOptions.End,
                VerticalOptions = LayoutOptions.Start,
                IsVisible = false
            };
            // The badge is added after the icon so the grid draws it above the icon.
            Children.Add(_icon);
            Children.Add(_badge);
        }

        public int BadgeNumber
        {
            get => (int)GetValue(BadgeNumberProperty);
            set => SetValue(BadgeNumberProperty, value);
        }

        public string IconText
        {
            get => (string)GetValue(IconTextProperty);
            set => SetValue(IconTextProperty, value);
        }

        public Color IconColor
        {
            get => (Color)GetValue(IconColorProperty);
            set => SetValue(IconColorProperty, value);
        }

        public string IconFontFamily
        {
            get => (string)GetValue(IconFontFamilyProperty);
            set => SetValue(IconFontFamilyProperty, value);
        }

        private void UpdateBadge(int number)
        {
            _badge.Text = number.ToString();
            // Any count of zero or less hides the badge, though its text is still updated. For
            // example, 3 shows "3", while 0 or -1 hide it.
            _badge.IsVisible = number > 0;
        }
    }
}
