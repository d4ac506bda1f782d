/*
 * Lays out a font icon over a micro-size label in a centred stack, with a red badge label overlaid
 * in the same grid cell. The bindable properties have no change callbacks; OnPropertyChanged
 * copies each changed value onto the icon, label or badge, one property per branch. Key is only
 * stored, and nothing in this class reads it.
 */
using Shared.Core.Resources;
using Shared.Core.Widget;
using Xamarin.Forms;

namespace Shared.Business.Form
{
    /// <summary>
    /// The header of a dashboard tab: a font icon over its title, with a badge count; Key names the tab.
    /// </summary>
    public class TabItemHeaderContent : ContentView
    {
        public static readonly BindableProperty KeyProperty = BindableProperty.Create(nameof(Key), typeof(int), typeof(TabItemHeaderContent), 0);
        public static readonly BindableProperty TextProperty = BindableProperty.Create(nameof(Text), typeof(string), typeof(TabItemHeaderContent), null);
        public static readonly BindableProperty TextColorProperty = BindableProperty.Create(nameof(TextColor), typeof(Color), typeof(TabItemHeaderContent), Color.Default);
        public static readonly BindableProperty IconTextProperty = BindableProperty.Create(nameof(IconText), typeof(string), typeof(TabItemHeaderContent), null);
        public static readonly BindableProperty IconColorProperty = BindableProperty.Create(nameof(IconColor), typeof(Color), typeof(TabItemHeaderContent), Color.Default);
        public static readonly BindableProperty IconFontFamilyProperty = BindableProperty.Create(nameof(IconFontFamily), typeof(string), typeof(TabItemHeaderContent), null);
        /// <summary>
        /// The 22 default reaches the icon through the constructor's FontSize = IconSize, because a
        /// default value never raises OnPropertyChanged.
        /// </summary>
        public static readonly BindableProperty IconSizeProperty = BindableProperty.Create(nameof(IconSize), typeof(double), typeof(TabItemHeaderContent), 22d);
        /// <summary>
        /// BadgeNumber starts at 0 and the badge starts hidden, so the two agree before any set.
        /// </summary>
        public static readonly BindableProperty BadgeNumberProperty = BindableProperty.Create(nameof(BadgeNumber), typeof(int), typeof(TabItemHeaderContent), 0);

        private readonly JIcon _icon;
        private readonly Label _label;
        private readonly Label _badge;

        public TabItemHeaderContent()
        {
            _icon = new JIcon
            {
                HorizontalOptions = LayoutOptions.Center,
                HorizontalTextAlignment = TextAlignment.Center,
                FontSize = IconSize
            };
            _label = new Label
            {
                HorizontalOptions = LayoutOptions.Center,
                HorizontalTextAlignment = TextAlignment.Center,
                FontSize = FontDimen.Micro
            };
            // It shares the grid's one cell with the stack, aligned to the end and the top, so it
            // overlays the corner of the icon and title instead of taking space of its own.
            _badge = new Label
            {
                HorizontalOptions = LayoutOptions.End,
                VerticalOptions = LayoutOptions.Start,
                TextColor = Color.White,
                BackgroundColor = Color.Red,
                FontSize = FontDimen.Micro,
                IsVisible = false
            };
            Content = new Grid
            {
                Children =
                {
                    new StackLayout
                    {
                        Spacing = 2,
                        VerticalOptions = LayoutOptions.Center,
                        Children = { _icon, _label }
                    },
                    _badge
                }
            };
        }

        public int Key
        {
            get => (int)GetValue(KeyProperty);
            set => SetValue(KeyProperty, value);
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

        public double IconSize
        {
            get => (double)GetValue(IconSizeProperty);
            set => SetValue(IconSizeProperty, value);
        }

        /// <summary>
        /// The count shown on the badge; the badge hides at 0.
        /// </summary>
        public int BadgeNumber
        {
            get => (int)GetValue(BadgeNumberProperty);
            set => SetValue(BadgeNumberProperty, value);
        }

        /// <summary>
        /// The base call runs first, so PropertyChanged listeners on this view hear the change
        /// before the child views are updated.
        /// </summary>
        protected override void OnPropertyChanged(string propertyName = null)
        {
            base.OnPropertyChanged(propertyName);
            // Changes raised before the constructor has built the child views are dropped.
            // Checking _icon also covers _label and _badge, because they are assigned right after
            // it and no property of this view is set in between.
            if (_icon == null)
            {
                return;
            }

            if (propertyName == TextProperty.PropertyName)
            {
                // A change not matched by any branch, such as Key, touches no child view.
                _label.Text = Text;
            }
            else if (propertyName == TextColorProperty.PropertyName)
            {
                _label.TextColor = TextColor;
            }
            else if (propertyName == IconTextProperty.PropertyName)
            {
                _icon.Text = IconText;
            }
            else if (propertyName == IconColorProperty.PropertyName)
            {
                _icon.TextColor = IconColor;
            }
            else if (propertyName == IconFontFamilyProperty.PropertyName)
            {
                _icon.FontFamily = IconFontFamily;
            }
            else if (propertyName == IconSizeProperty.PropertyName)
            {
                _icon.FontSize = IconSize;
            }
            else if (propertyName == BadgeNumberProperty.PropertyName)
            {
                // The text is set for every value, but only values above 0 make the badge visible.
                // A count of 12 shows as "12", while 0 or -3 stays hidden.
                _badge.Text = BadgeNumber.ToString();
                _badge.IsVisible = BadgeNumber > 0;
            }
        }
    }
}
