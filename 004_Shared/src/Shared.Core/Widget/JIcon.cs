/*
 * A Label that takes its glyph, colour and size through its own bindable properties. Each
 * property's change callback copies the new value straight onto the matching Label property (Text,
 * TextColor, FontSize). Command becomes a tap gesture that is created only when a Command is first
 * set.
 */
using System.Windows.Input;
using Xamarin.Forms;

namespace Shared.Core.Widget
{
    /// <summary>
    /// A font icon: a Label whose glyph, colour and size can also be given as TextIcon, Color and Size,
    /// and that runs Command when tapped.
    /// </summary>
    public class JIcon : Label
    {
        /// <summary>
        /// Setting TextIcon overwrites Text. A later direct Text assignment wins until TextIcon
        /// changes again, because the callback runs only when the value changes.
        /// </summary>
        public static readonly BindableProperty TextIconProperty = BindableProperty.Create(nameof(TextIcon), typeof(string), typeof(JIcon), null,
            propertyChanged: (bindable, oldValue, newValue) => ((JIcon)bindable).Text = (string)newValue);

        public static readonly BindableProperty ColorProperty = BindableProperty.Create(nameof(Color), typeof(Color), typeof(JIcon), Color.Default,
            propertyChanged: (bindable, oldValue, newValue) => ((JIcon)bindable).TextColor = (Color)newValue);

        /// <summary>
        /// The callback does not run for the default 0, so FontSize keeps the Label's own default
        /// until Size is set.
        /// </summary>
        public static readonly BindableProperty SizeProperty = BindableProperty.Create(nameof(Size), typeof(double), typeof(JIcon), 0d,
            propertyChanged: (bindable, oldValue, newValue) => ((JIcon)bindable).FontSize = (double)newValue);

        public static readonly BindableProperty CommandProperty = BindableProperty.Create(nameof(Command), typeof(ICommand), typeof(JIcon), null,
            propertyChanged: (bindable, oldValue, newValue) => ((JIcon)bindable).UpdateCommand((ICommand)newValue));

        private TapGestureRecognizer _tap;

        public string TextIcon
        {
            get => (string)GetValue(TextIconProperty);
            set => SetValue(TextIconProperty, value);
        }

        public Color Color
        {
            get => (Color)GetValue(ColorProperty);
            set => SetValue(ColorProperty, value);
        }

        public double Size
        {
            get => (double)GetValue(SizeProperty);
            set => SetValue(SizeProperty, value);
        }

        public ICommand Command
        {
            get => (ICommand)GetValue(CommandProperty);
            set => SetValue(CommandProperty, value);
        }

        /// <summary>
        /// The recognizer is created and attached on the first call only, and later Command changes
        /// reuse it. A later null Command leaves the recognizer attached with no command.
        /// </summary>
        private void UpdateCommand(ICommand command)
        {
            if (_tap == null)
            {
                _tap = new TapGestureRecognizer();
                GestureRecognizers.Add(_tap);
            }

            _tap.Command = command;
        }
    }
}
