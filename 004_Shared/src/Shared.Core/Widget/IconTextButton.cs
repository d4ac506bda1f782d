/*
 * Extends TextButton by placing a font icon next to the base class's TextLabel, in a stack whose
 * direction follows Orientation. OnPropertyChanged lets the base class handle each change first.
 * It then copies the icon's text, colour, size and font family and the orientation onto the inner
 * icon and stack as they change.
 */
using Shared.Core.Resources;
using Xamarin.Forms;

namespace Shared.Core.Widget
{
    /// <summary>
    /// A framed font icon and text, side by side or stacked (Orientation), that runs Command when tapped.
    /// </summary>
    public class IconTextButton : TextButton
    {
        public static readonly BindableProperty IconTextProperty = BindableProperty.Create(nameof(IconText), typeof(string), typeof(IconTextButton), null);
        public static readonly BindableProperty IconColorProperty = BindableProperty.Create(nameof(IconColor), typeof(Color), typeof(IconTextButton), Color.Default);
        /// <summary>
        /// Icon size defaults to FontDimen.Default. The constructor reads this default directly,
        /// since an unchanged default raises no change.
        /// </summary>
        public static readonly BindableProperty IconSizeProperty = BindableProperty.Create(nameof(IconSize), typeof(double), typeof(IconTextButton), FontDimen.Default);
        public static readonly BindableProperty IconFontFamilyProperty = BindableProperty.Create(nameof(IconFontFamily), typeof(string), typeof(IconTextButton), null);
        public static readonly BindableProperty OrientationProperty = BindableProperty.Create(nameof(Orientation), typeof(StackOrientation), typeof(IconTextButton), StackOrientation.Horizontal);

        private readonly StackLayout _layout;
        private readonly JIcon _icon;

        public IconTextButton()
        {
            _icon = new JIcon
            {
                VerticalOptions = LayoutOptions.Center,
                HorizontalOptions = LayoutOptions.Center,
                VerticalTextAlignment = TextAlignment.Center,
                FontSize = IconSize
            };
            TextLabel.HorizontalTextAlignment = TextAlignment.Start;
            // The stack's direction starts from Orientation's default, Horizontal, and it holds
            // the icon first and then the base class's TextLabel.
            _layout = new StackLayout
            {
                Orientation = Orientation,
                HorizontalOptions = LayoutOptions.Center,
                VerticalOptions = LayoutOptions.Center,
                Children = { _icon, TextLabel }
            };
            // Content becomes this stack, so the icon and label are what the button shows.
            Content = _layout;
            // Set after _layout exists, so the change handler applies the font to the icon; the
            // default is null, so this assignment does raise a change.
            IconFontFamily = FontFamilyCore.FontAwesome5ProLight;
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

        public double IconSize
        {
            get => (double)GetValue(IconSizeProperty);
            set => SetValue(IconSizeProperty, value);
        }

        public string IconFontFamily
        {
            get => (string)GetValue(IconFontFamilyProperty);
            set => SetValue(IconFontFamilyProperty, value);
        }

        public StackOrientation Orientation
        {
            get => (StackOrientation)GetValue(OrientationProperty);
            set => SetValue(OrientationProperty, value);
        }

        protected override void OnPropertyChanged(string propertyName = null)
        {
            base.OnPropertyChanged(propertyName);
            // _layout is assigned after _icon, so a non-null _layout means both exist. Changes
            // raised while TextButton and this constructor are still running are skipped here.
            if (_layout == null)
            {
                return;
            }

            if (propertyName == IconTextProperty.PropertyName)
            {
                _icon.Text = IconText;
            }
            else if (propertyName == IconColorProperty.PropertyName)
            {
                _icon.TextColor = IconColor;
            }
            else if (propertyName == IconSizeProperty.PropertyName)
            {
                _icon.FontSize = IconSize;
            }
            else if (propertyName == IconFontFamilyProperty.PropertyName)
            {
                _icon.FontFamily = IconFontFamily;
            }
            else if (propertyName == OrientationProperty.PropertyName)
            {
                // Switching Orientation rearranges the existing icon and label between a row and a
                // column.
                _layout.Orientation = Orientation;
            }
        }
    }
}
