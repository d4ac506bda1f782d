using System.Windows.Input;
using Shared.Core.Resources;
using Xamarin.Forms;

namespace Shared.Core.Widget
{
    /// <summary>
    /// A framed font icon and text, side by side or stacked (Orientation), that runs Command when tapped.
    /// </summary>
    public class IconTextButton : JFrame
    {
        public static readonly BindableProperty IconTextProperty = BindableProperty.Create(nameof(IconText), typeof(string), typeof(IconTextButton), null);
        public static readonly BindableProperty IconColorProperty = BindableProperty.Create(nameof(IconColor), typeof(Color), typeof(IconTextButton), Color.Default);
        public static readonly BindableProperty IconSizeProperty = BindableProperty.Create(nameof(IconSize), typeof(double), typeof(IconTextButton), FontDimen.Default);
        public static readonly BindableProperty IconFontFamilyProperty = BindableProperty.Create(nameof(IconFontFamily), typeof(string), typeof(IconTextButton), null);
        public static readonly BindableProperty OrientationProperty = BindableProperty.Create(nameof(Orientation), typeof(StackOrientation), typeof(IconTextButton), StackOrientation.Horizontal);
        public static readonly BindableProperty TextProperty = BindableProperty.Create(nameof(Text), typeof(string), typeof(IconTextButton), null);
        public static readonly BindableProperty TextColorProperty = BindableProperty.Create(nameof(TextColor), typeof(Color), typeof(IconTextButton), Color.Default);
        public static readonly BindableProperty TextSizeProperty = BindableProperty.Create(nameof(TextSize), typeof(double), typeof(IconTextButton), FontDimen.Default);
        public static readonly BindableProperty TextAttributesProperty = BindableProperty.Create(nameof(TextAttributes), typeof(FontAttributes), typeof(IconTextButton), FontAttributes.None);
        public static readonly BindableProperty AllCapsProperty = BindableProperty.Create(nameof(AllCaps), typeof(bool), typeof(IconTextButton), false);
        public static readonly BindableProperty CommandProperty = BindableProperty.Create(nameof(Command), typeof(ICommand), typeof(IconTextButton), null);

        private readonly StackLayout _layout;
        private readonly JIcon _icon;
        private readonly Label _label;
        private readonly TapGestureRecognizer _tap;

        public IconTextButton()
        {
            _icon = new JIcon
            {
                VerticalOptions = LayoutOptions.Center,
                HorizontalOptions = LayoutOptions.Center,
                VerticalTextAlignment = TextAlignment.Center,
                FontSize = IconSize
            };
            _label = new Label
            {
                VerticalOptions = LayoutOptions.Center,
                HorizontalOptions = LayoutOptions.Center,
                VerticalTextAlignment = TextAlignment.Center,
                FontSize = TextSize
            };
            _layout = new StackLayout
            {
                Orientation = Orientation,
                HorizontalOptions = LayoutOptions.Center,
                VerticalOptions = LayoutOptions.Center,
                Children = { _icon, _label }
            };
            Content = _layout;
            _tap = new TapGestureRecognizer();
            GestureRecognizers.Add(_tap);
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

        public string Text
        {
            get => (string)GetValue(TextProperty);
            set => SetValue(TextProperty, value);
        }

        public Color TextColor
        {
            get => (Color)GetValue(TextColorProperty);
            set => SetValue(TextColorProperty, value);
        }

        public double TextSize
        {
            get => (double)GetValue(TextSizeProperty);
            set => SetValue(TextSizeProperty, value);
        }

        public FontAttributes TextAttributes
        {
            get => (FontAttributes)GetValue(TextAttributesProperty);
            set => SetValue(TextAttributesProperty, value);
        }

        public bool AllCaps
        {
            get => (bool)GetValue(AllCapsProperty);
            set => SetValue(AllCapsProperty, value);
        }

        public ICommand Command
        {
            get => (ICommand)GetValue(CommandProperty);
            set => SetValue(CommandProperty, value);
        }

        protected override void OnPropertyChanged(string propertyName = null)
        {
            base.OnPropertyChanged(propertyName);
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
                _layout.Orientation = Orientation;
            }
            else if (propertyName == TextProperty.PropertyName || propertyName == AllCapsProperty.PropertyName)
            {
                _label.Text = AllCaps ? Text?.ToUpper() : Text;
            }
            else if (propertyName == TextColorProperty.PropertyName)
            {
                _label.TextColor = TextColor;
            }
            else if (propertyName == TextSizeProperty.PropertyName)
            {
                _label.FontSize = TextSize;
            }
            else if (propertyName == TextAttributesProperty.PropertyName)
            {
                _label.FontAttributes = TextAttributes;
            }
            else if (propertyName == CommandProperty.PropertyName)
            {
                _tap.Command = Command;
            }
        }
    }
}
