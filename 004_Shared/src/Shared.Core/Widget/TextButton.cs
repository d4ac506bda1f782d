/*
 * A frame whose content is a centred Label, with one tap recognizer on the frame.
 * OnPropertyChanged copies each bindable property onto the label or the recognizer when it
 * changes. Text and AllCaps both recompute the shown text, so they can be set in either order. The
 * label's font size is seeded from TextSize in the constructor, because a default value never
 * reaches OnPropertyChanged.
 */
using System.Windows.Input;
using Shared.Core.Resources;
using Xamarin.Forms;

namespace Shared.Core.Widget
{
    /// <summary>
    /// A framed text that runs Command when tapped; AllCaps shows the text in capitals.
    /// </summary>
    public class TextButton : JFrame
    {
        public static readonly BindableProperty TextProperty = BindableProperty.Create(nameof(Text), typeof(string), typeof(TextButton), null);
        public static readonly BindableProperty TextColorProperty = BindableProperty.Create(nameof(TextColor), typeof(Color), typeof(TextButton), Color.Default);
        /// <summary>
        /// The default comes from FontDimen.Default; the constructor copies it onto the label
        /// because no change event carries it.
        /// </summary>
        public static readonly BindableProperty TextSizeProperty = BindableProperty.Create(nameof(TextSize), typeof(double), typeof(TextButton), FontDimen.Default);
        public static readonly BindableProperty TextAttributesProperty = BindableProperty.Create(nameof(TextAttributes), typeof(FontAttributes), typeof(TextButton), FontAttributes.None);
        public static readonly BindableProperty AllCapsProperty = BindableProperty.Create(nameof(AllCaps), typeof(bool), typeof(TextButton), false);
        public static readonly BindableProperty CommandProperty = BindableProperty.Create(nameof(Command), typeof(ICommand), typeof(TextButton), null);

        private readonly Label _label;
        private readonly TapGestureRecognizer _tap;

        public TextButton()
        {
            _label = new Label
            {
                HorizontalOptions = LayoutOptions.Center,
                VerticalOptions = LayoutOptions.Center,
                HorizontalTextAlignment = TextAlignment.Center,
                VerticalTextAlignment = TextAlignment.Center,
                FontSize = TextSize
            };
            Content = _label;
            _tap = new TapGestureRecognizer();
            GestureRecognizers.Add(_tap);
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

        /// <summary>
        /// The label that shows Text, for subclasses that lay it out beside other views.
        /// </summary>
        protected Label TextLabel => _label;

        protected override void OnPropertyChanged(string propertyName = null)
        {
            base.OnPropertyChanged(propertyName);
            // Skips changes raised before the constructor has assigned _label.
            if (_label == null)
            {
                return;
            }

            if (propertyName == TextProperty.PropertyName || propertyName == AllCapsProperty.PropertyName)
            {
                // Example: Text "ok" with AllCaps true shows "OK", and turning AllCaps off shows
                // "ok" again because Text keeps the original. ToUpper uses the current culture,
                // and a null Text stays null.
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
                // No CommandParameter is set, so Command always runs with a null parameter.
                _tap.Command = Command;
            }
        }
    }
}
