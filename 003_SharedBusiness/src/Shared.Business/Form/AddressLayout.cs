/*
 * Draws one address row as a three-column grid: the left icon, the truncated address text, and the
 * right icon. Each public value is a bindable property, and OnPropertyChanged copies a changed
 * value onto the matching child view. The two commands are handed to tap recognizers on the text
 * and on the right icon. A value never set leaves the child with its own look, except the two read
 * once in the constructor.
 */
using System.Windows.Input;
using Shared.Core.Resources;
using Shared.Core.Widget;
using Xamarin.Forms;

namespace Shared.Business.Form
{
    /// <summary>
    /// An address line of the booking form: a font icon, the address text (tap runs Command) and a right icon
    /// (tap runs RightCommand) shown while IsVisibleRight.
    /// </summary>
    public class AddressLayout : ContentView
    {
        /// <summary>
        /// Bindable so a page can bind the address; a change reaches the label only through
        /// OnPropertyChanged.
        /// </summary>
        public static readonly BindableProperty TextProperty = BindableProperty.Create(nameof(Text), typeof(string), typeof(AddressLayout), null);
        public static readonly BindableProperty IconNameProperty = BindableProperty.Create(nameof(IconName), typeof(string), typeof(AddressLayout), null);
        public static readonly BindableProperty IconFontFamilyProperty = BindableProperty.Create(nameof(IconFontFamily), typeof(string), typeof(AddressLayout), null);
        public static readonly BindableProperty IconColorProperty = BindableProperty.Create(nameof(IconColor), typeof(Color), typeof(AddressLayout), Color.Default);
        /// <summary>
        /// Defaults to FontDimen.Default; the constructor reads this default into the icon before
        /// any value is set.
        /// </summary>
        public static readonly BindableProperty IconSizeProperty = BindableProperty.Create(nameof(IconSize), typeof(double), typeof(AddressLayout), FontDimen.Default);
        public static readonly BindableProperty RightIconProperty = BindableProperty.Create(nameof(RightIcon), typeof(string), typeof(AddressLayout), null);
        public static readonly BindableProperty RightIconColorProperty = BindableProperty.Create(nameof(RightIconColor), typeof(Color), typeof(AddressLayout), Color.Default);
        /// <summary>
        /// True by default, so the right icon shows unless a page turns it off.
        /// </summary>
        public static readonly BindableProperty IsVisibleRightProperty = BindableProperty.Create(nameof(IsVisibleRight), typeof(bool), typeof(AddressLayout), true);
        public static readonly BindableProperty CommandProperty = BindableProperty.Create(nameof(Command), typeof(ICommand), typeof(AddressLayout), null);
        public static readonly BindableProperty RightCommandProperty = BindableProperty.Create(nameof(RightCommand), typeof(ICommand), typeof(AddressLayout), null);

        /// <summary>
        /// The child views and tap recognizers are created once and kept, so OnPropertyChanged can
        /// update them in place.
        /// </summary>
        private readonly JIcon _icon;
        private readonly Label _label;
        private readonly JIcon _rightIcon;
        private readonly TapGestureRecognizer _tap;
        private readonly TapGestureRecognizer _rightTap;

        public AddressLayout()
        {
            // Reading IconSize here gives the default, since nothing can have set it yet; later
            // sizes come through OnPropertyChanged.
            _icon = new JIcon
            {
                VerticalOptions = LayoutOptions.Center,
                VerticalTextAlignment = TextAlignment.Center,
                FontSize = IconSize
            };
            _label = new Label
            {
                VerticalOptions = LayoutOptions.Center,
                VerticalTextAlignment = TextAlignment.Center,
                FontSize = FontDimen.Medium,
                LineBreakMode = LineBreakMode.TailTruncation
            };
            // The right icon always uses the light font, and it starts visible from the default of
            // IsVisibleRight.
            _rightIcon = new JIcon
            {
                VerticalOptions = LayoutOptions.Center,
                VerticalTextAlignment = TextAlignment.Center,
                FontFamily = FontFamilyCore.FontAwesome5ProLight,
                IsVisible = IsVisibleRight
            };
            // The label and the right icon take taps separately, so the address and the right icon
            // can run different commands; the left icon has no tap.
            _tap = new TapGestureRecognizer();
            _rightTap = new TapGestureRecognizer();
            _label.GestureRecognizers.Add(_tap);
            _rightIcon.GestureRecognizers.Add(_rightTap);

            // The Auto columns fit the two icons; the star column gives the label the rest of the
            // width, where TailTruncation cuts a long address to one line.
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
            grid.Children.Add(_icon, 0, 0);
            grid.Children.Add(_label, 1, 0);
            grid.Children.Add(_rightIcon, 2, 0);
            Content = grid;
        }

        public string Text
        {
            get => (string)GetValue(TextProperty);
            set => SetValue(TextProperty, value);
        }

        public string IconName
        {
            get => (string)GetValue(IconNameProperty);
            set => SetValue(IconNameProperty, value);
        }

        public string IconFontFamily
        {
            get => (string)GetValue(IconFontFamilyProperty);
            set => SetValue(IconFontFamilyProperty, value);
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
        /// SetValue raises this only when the value differs, so setting a property to its current
        /// value changes no child.
        /// </summary>
        protected override void OnPropertyChanged(string propertyName = null)
        {
            base.OnPropertyChanged(propertyName);
            // A change raised before _icon is assigned is skipped here; of such early values, only
            // IconSize and IsVisibleRight are read again in the constructor.
            if (_icon == null)
            {
                return;
            }

            // Each branch maps one property name to one child value; any other name, such as those
            // of the base view, falls through with no effect here.
            if (propertyName == TextProperty.PropertyName)
            {
                _label.Text = Text;
            }
            else if (propertyName == IconNameProperty.PropertyName)
            {
                _icon.Text = IconName;
            }
            else if (propertyName == IconFontFamilyProperty.PropertyName)
            {
                _icon.FontFamily = IconFontFamily;
            }
            else if (propertyName == IconColorProperty.PropertyName)
            {
                _icon.TextColor = IconColor;
            }
            else if (propertyName == IconSizeProperty.PropertyName)
            {
                _icon.FontSize = IconSize;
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
                // A null Command clears the tap command, so tapping the address then runs nothing.
                _tap.Command = Command;
            }
            else if (propertyName == RightCommandProperty.PropertyName)
            {
                _rightTap.Command = RightCommand;
            }
        }
    }
}
