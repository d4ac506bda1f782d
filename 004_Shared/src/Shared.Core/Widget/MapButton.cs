/*
 * A frame holding a centred JIcon, with one tap recognizer on the frame. Its bindable properties
 * are not bound to the icon. Instead OnPropertyChanged copies each one, when it changes, onto the
 * icon (text, colour, size, font family, attributes) or onto the recognizer (command and
 * parameter). A property left at its default is never a change, so the icon keeps its own value
 * for it.
 */
using System.Windows.Input;
using Xamarin.Forms;

namespace Shared.Core.Widget
{
    /// <summary>
    /// A framed font icon over the map (my location, back, menu...) that runs Command when tapped.
    /// </summary>
    public class MapButton : JFrame
    {
        public static readonly BindableProperty IconTextProperty = BindableProperty.Create(nameof(IconText), typeof(string), typeof(MapButton), null);
        public static readonly BindableProperty IconColorProperty = BindableProperty.Create(nameof(IconColor), typeof(Color), typeof(MapButton), Color.Default);
        /// <summary>
        /// The default 0 never reaches the icon, so the icon keeps its own font size until Size is
        /// set.
        /// </summary>
        public static readonly BindableProperty SizeProperty = BindableProperty.Create(nameof(Size), typeof(double), typeof(MapButton), 0d);
        public static readonly BindableProperty FontFamilyProperty = BindableProperty.Create(nameof(FontFamily), typeof(string), typeof(MapButton), null);
        public static readonly BindableProperty FontAttributesProperty = BindableProperty.Create(nameof(FontAttributes), typeof(FontAttributes), typeof(MapButton), FontAttributes.None);
        public static readonly BindableProperty CommandProperty = BindableProperty.Create(nameof(Command), typeof(ICommand), typeof(MapButton), null);
        public static readonly BindableProperty CommandParameterProperty = BindableProperty.Create(nameof(CommandParameter), typeof(object), typeof(MapButton), null);

        private readonly JIcon _icon;
        /// <summary>
        /// The recognizer is attached to the frame, not the glyph, so a tap anywhere inside the
        /// frame runs Command.
        /// </summary>
        private readonly TapGestureRecognizer _tap;

        public MapButton()
        {
            _icon = new JIcon
            {
                HorizontalOptions = LayoutOptions.Center,
                VerticalOptions = LayoutOptions.Center,
                HorizontalTextAlignment = TextAlignment.Center,
                VerticalTextAlignment = TextAlignment.Center
            };
            Content = _icon;
            _tap = new TapGestureRecognizer();
            GestureRecognizers.Add(_tap);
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

        /// <summary>
        /// Size of the icon.
        /// </summary>
        public double Size
        {
            get => (double)GetValue(SizeProperty);
            set => SetValue(SizeProperty, value);
        }

        public string FontFamily
        {
            get => (string)GetValue(FontFamilyProperty);
            set => SetValue(FontFamilyProperty, value);
        }

        public FontAttributes FontAttributes
        {
            get => (FontAttributes)GetValue(FontAttributesProperty);
            set => SetValue(FontAttributesProperty, value);
        }

        public ICommand Command
        {
            get => (ICommand)GetValue(CommandProperty);
            set => SetValue(CommandProperty, value);
        }

        public object CommandParameter
        {
            get => GetValue(CommandParameterProperty);
            set => SetValue(CommandParameterProperty, value);
        }

        protected override void OnPropertyChanged(string propertyName = null)
        {
            base.OnPropertyChanged(propertyName);
            // Returns when a change arrives before the constructor has assigned _icon, such as one
            // raised while a base constructor runs.
            if (_icon == null)
            {
                return;
            }

            // Matches the changed name against each property in turn, and one change updates one
            // target. Names that match none, such as the frame's own properties, fall through
            // untouched.
            if (propertyName == IconTextProperty.PropertyName)
            {
                _icon.Text = IconText;
            }
            else if (propertyName == IconColorProperty.PropertyName)
            {
                _icon.TextColor = IconColor;
            }
            else if (propertyName == SizeProperty.PropertyName)
            {
                _icon.FontSize = Size;
            }
            else if (propertyName == FontFamilyProperty.PropertyName)
            {
                _icon.FontFamily = FontFamily;
            }
            else if (propertyName == FontAttributesProperty.PropertyName)
            {
                _icon.FontAttributes = FontAttributes;
            }
            else if (propertyName == CommandProperty.PropertyName)
            {
                // Command and CommandParameter are copied separately, so a tap passes whichever
                // parameter was set last, or null if none was.
                _tap.Command = Command;
            }
            else if (propertyName == CommandParameterProperty.PropertyName)
            {
                _tap.CommandParameter = CommandParameter;
            }
        }
    }
}
