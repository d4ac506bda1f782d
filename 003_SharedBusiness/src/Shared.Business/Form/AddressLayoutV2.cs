/*
 * Draws one address row of the newer form as a three-column grid whose first cell holds the left
 * icon with a small bold label laid over it. Unlike AddressLayout, the color and size of the
 * address text are bindable too. Every public value is a bindable property, and OnPropertyChanged
 * copies each change onto its child. The two commands go to tap recognizers on the text and on the
 * right icon.
 */
using System.Windows.Input;
using Shared.Core.Resources;
using Shared.Core.Widget;
using Xamarin.Forms;

namespace Shared.Business.Form
{
    /// <summary>
    /// An address line of the newer booking form: a left font icon with an optional small text over it (the
    /// stop's number), the address text (tap runs Command) and a right icon (tap runs RightCommand) shown while
    /// IsVisibleRight.
    /// </summary>
    public class AddressLayoutV2 : ContentView
    {
        public static readonly BindableProperty TextProperty = BindableProperty.Create(nameof(Text), typeof(string), typeof(AddressLayoutV2), null);
        public static readonly BindableProperty TextColorProperty = BindableProperty.Create(nameof(TextColor), typeof(Color), typeof(AddressLayoutV2), Color.Default);
        /// <summary>
        /// FontDimen.Medium by default, the same size AddressLayout gives its label; the
        /// constructor reads this default into the label.
        /// </summary>
        public static readonly BindableProperty FontSizeProperty = BindableProperty.Create(nameof(FontSize), typeof(double), typeof(AddressLayoutV2), FontDimen.Medium);
        public static readonly BindableProperty LeftIconProperty = BindableProperty.Create(nameof(LeftIcon), typeof(string), typeof(AddressLayoutV2), null);
        public static readonly BindableProperty LeftIconColorProperty = BindableProperty.Create(nameof(LeftIconColor), typeof(Color), typeof(AddressLayoutV2), Color.Default);
        /// <summary>
        /// LeftIconSize defaults to FontDimen.Default and LeftIconOverSize to FontDimen.Small; the
        /// constructor reads both defaults into the children.
        /// </summary>
        public static readonly BindableProperty LeftIconSizeProperty = BindableProperty.Create(nameof(LeftIconSize), typeof(double), typeof(AddressLayoutV2), FontDimen.Default);
        /// <summary>
        /// Text drawn over the left icon in the same grid cell; null leaves just the icon.
        /// </summary>
        public static readonly BindableProperty LeftIconOverProperty = BindableProperty.Create(nameof(LeftIconOver), typeof(string), typeof(AddressLayoutV2), null);
        public static readonly BindableProperty LeftIconOverColorProperty = BindableProperty.Create(nameof(LeftIconOverColor), typeof(Color), typeof(AddressLayoutV2), Color.Default);
        public static readonly BindableProperty LeftIconOverSizeProperty = BindableProperty.Create(nameof(LeftIconOverSize), typeof(double), typeof(AddressLayoutV2), FontDimen.Small);
        public static readonly BindableProperty RightIconProperty = BindableProperty.Create(nameof(RightIcon), typeof(string), typeof(AddressLayoutV2), null);
        public static readonly BindableProperty RightIconColorProperty = BindableProperty.Create(nameof(RightIconColor), typeof(Color), typeof(AddressLayoutV2), Color.Default);
        /// <summary>
        /// True by default, so the right icon shows until this is set to false.
        /// </summary>
        public static readonly BindableProperty IsVisibleRightProperty = BindableProperty.Create(nameof(IsVisibleRight), typeof(bool), typeof(AddressLayoutV2), true);
        public static readonly BindableProperty CommandProperty = BindableProperty.Create(nameof(Command), typeof(ICommand), typeof(AddressLayoutV2), null);
        public static readonly BindableProperty RightCommandProperty = BindableProperty.Create(nameof(RightCommand), typeof(ICommand), typeof(AddressLayoutV2), null);

        /// <summary>
        /// Kept as fields so OnPropertyChanged can update the same child views later.
        /// </summary>
        private readonly JIcon _leftIcon;
        private readonly Label _leftIconOver;
        private readonly Label _label;
        private readonly JIcon _rightIcon;
        private readonly TapGestureRecognizer _tap;
        private readonly TapGestureRecognizer _rightTap;

        public AddressLayoutV2()
        {
            // The left icon uses the solid font, and no bindable property here changes its font
            // family, unlike AddressLayout's IconFontFamily.
            _leftIcon = new JIcon
            {
                FontFamily = FontFamilyCore.FontAwesome5Solid,
                VerticalOptions = LayoutOptions.Center,
                HorizontalOptions = LayoutOptions.Center,
                VerticalTextAlignment = TextAlignment.Center,
                FontSize = LeftIconSize
            };
            // Centered both ways in the icon's cell, so its text sits over the middle of the icon.
            _leftIconOver = new Label
            {
                VerticalOptions = LayoutOptions.Center,
                HorizontalOptions = LayoutOptions.Center,
                FontSize = LeftIconOverSize,
                FontAttributes = FontAttributes.Bold
            };
            // FontSize here is the default FontDimen.Medium; TextColor is not read, so the label
            // keeps its own color until TextColor is set.
            _label = new Label
            {
                VerticalOptions = LayoutOptions.Center,
                VerticalTextAlignment = TextAlignment.Center,
                FontSize = FontSize,
                LineBreakMode = LineBreakMode.TailTruncation
            };
            // Starts visible from the default of IsVisibleRight and uses the light font, whatever
            // the left icon uses.
            _rightIcon = new JIcon
            {
                VerticalOptions = LayoutOptions.Center,
                VerticalTextAlignment = TextAlignment.Center,
                FontFamily = FontFamilyCore.FontAwesome5ProLight,
                IsVisible = IsVisibleRight
            };
            // Only the address label and the right icon take taps; a tap on the left icon or on
            // its over text runs nothing.
            _tap = new TapGestureRecognizer();
            _rightTap = new TapGestureRecognizer();
            _label.GestureRecognizers.Add(_tap);
            _rightIcon.GestureRecognizers.Add(_rightTap);

            // Column 0 is Auto, so it is as wide as the wider of the icon and its over text; the
            // star column gives the address the remaining width.
            var grid = new Grid
            {
                ColumnSpacing = 10,
                Padding = new Thickness(10, 0),
                ColumnDefinitions =
                {
                    new ColumnDefinition { Width = GridLength.Auto },
                    new ColumnDefinition { Width = GridLength.Star },
                    new ColumnDefinition { Width = GridLength.Auto }
                }
            };
            grid.Children.Add(_leftIcon, 0, 0);
            // Added after the left icon into the same cell, so it is drawn on top of it.
            grid.Children.Add(_leftIconOver, 0, 0);
            grid.Children.Add(_label, 1, 0);
            grid.Children.Add(_rightIcon, 2, 0);
            Content = grid;
        }

        /// <summary>
        /// The bindable properties below share one pattern: the getter and setter go through
        /// GetValue and SetValue, and the visible effect comes only from OnPropertyChanged.
        /// </summary>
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

        public double FontSize
        {
            get => (double)GetValue(FontSizeProperty);
            set => SetValue(FontSizeProperty, value);
        }

        public string LeftIcon
        {
            get => (string)GetValue(LeftIconProperty);
            set => SetValue(LeftIconProperty, value);
        }

        public Color LeftIconColor
        {
            get => (Color)GetValue(LeftIconColorProperty);
            set => SetValue(LeftIconColorProperty, value);
        }

        public double LeftIconSize
        {
            get => (double)GetValue(LeftIconSizeProperty);
            set => SetValue(LeftIconSizeProperty, value);
        }

        public string LeftIconOver
        {
            get => (string)GetValue(LeftIconOverProperty);
            set => SetValue(LeftIconOverProperty, value);
        }

        public Color LeftIconOverColor
        {
            get => (Color)GetValue(LeftIconOverColorProperty);
            set => SetValue(LeftIconOverColorProperty, value);
        }

        public double LeftIconOverSize
        {
            get => (double)GetValue(LeftIconOverSizeProperty);
            set => SetValue(LeftIconOverSizeProperty, value);
        }

        public string RightIcon
        {
            get => (string)GetValue(RightIconProperty);
            set => SetValue(RightIconProperty, value);
        }

        public Color RightIconColor
        {
            get => (Color)GetValue(RightIconColorProperty);
            set => SetValue(RightIconColorProperty, value);
        }

        public bool IsVisibleRight
        {
            get => (bool)GetValue(IsVisibleRightProperty);
            set => SetValue(IsVisibleRightProperty, value);
        }

        public ICommand Command
        {
            get => (ICommand)GetValue(CommandProperty);
            set => SetValue(CommandProperty, value);
        }

        public ICommand RightCommand
        {
            get => (ICommand)GetValue(RightCommandProperty);
            set => SetValue(RightCommandProperty, value);
        }

        /// <summary>
        /// SetValue raises this only for a value that differs, so setting a property again to the
        /// same value does nothing here.
        /// </summary>
        protected override void OnPropertyChanged(string propertyName = null)
        {
            base.OnPropertyChanged(propertyName);
            // Skips changes raised before the constructor has assigned _leftIcon, which it assigns
            // first; of such early values, only the three sizes and IsVisibleRight are read again
            // in the constructor.
            if (_leftIcon == null)
            {
                return;
            }

            // One branch per property: the name picks the child, and the value is copied as it is;
            // other names, such as those of the base view, pass through.
            if (propertyName == TextProperty.PropertyName)
            {
                _label.Text = Text;
            }
            else if (propertyName == TextColorProperty.PropertyName)
            {
                _label.TextColor = TextColor;
            }
            else if (propertyName == FontSizeProperty.PropertyName)
            {
                _label.FontSize = FontSize;
            }
            else if (propertyName == LeftIconProperty.PropertyName)
            {
                _leftIcon.Text = LeftIcon;
            }
            else if (propertyName == LeftIconColorProperty.PropertyName)
            {
                _leftIcon.TextColor = LeftIconColor;
            }
            else if (propertyName == LeftIconSizeProperty.PropertyName)
            {
                // Setting LeftIconSize to 24, for example, resizes only the icon; the over text
                // keeps LeftIconOverSize.
                _leftIcon.FontSize = LeftIconSize;
            }
            else if (propertyName == LeftIconOverProperty.PropertyName)
            {
                _leftIconOver.Text = LeftIconOver;
            }
            else if (propertyName == LeftIconOverColorProperty.PropertyName)
            {
                _leftIconOver.TextColor = LeftIconOverColor;
            }
            else if (propertyName == LeftIconOverSizeProperty.PropertyName)
            {
                _leftIconOver.FontSize = LeftIconOverSize;
            }
            else if (propertyName == RightIconProperty.PropertyName)
            {
                _rightIcon.Text = RightIcon;
            }
            else if (propertyName == RightIconColorProperty.PropertyName)
            {
                _rightIcon.TextColor = RightIconColor;
            }
            else if (propertyName == IsVisibleRightProperty.PropertyName)
            {
                _rightIcon.IsVisible = IsVisibleRight;
            }
            else if (propertyName == CommandProperty.PropertyName)
            {
                // A null Command leaves a tap on the address with nothing to run.
                _tap.Command = Command;
            }
            else if (propertyName == RightCommandProperty.PropertyName)
            {
                // RightCommand runs only from the right icon, and only while that icon is visible.
                _rightTap.Command = RightCommand;
            }
        }
    }
}
