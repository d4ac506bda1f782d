/*
 * A rounded frame that works as the booking button, with bindable Text, Time and Command. Each
 * property's propertyChanged callback pushes the new value into an inner view: Text into the bold
 * centred label, Time into the small right-hand label, and Command into the frame's tap
 * recognizer. Bindings set on the control therefore drive its inner views without any binding of
 * their own.
 */
using System.Windows.Input;
using Shared.Core.Resources;
using Shared.Core.Widget;
using Xamarin.Forms;

namespace Shared.Business.Components.Home.ViewModels
{
    /// <summary>
    /// The booking button with, at its right, the minutes until the nearest car (Time; hidden when empty)
    /// </summary>
    public class BookingButtonWithTime : JFrame
    {
        /// <summary>
        /// propertyChanged only fires when the value changes from its old one. Setting null again
        /// therefore leaves the label as it is.
        /// </summary>
        public static readonly BindableProperty TextProperty = BindableProperty.Create(nameof(Text), typeof(string),
            typeof(BookingButtonWithTime), null, propertyChanged: (b, o, n) => ((BookingButtonWithTime)b)._text.Text = (string)n);

        /// <summary>
        /// The callback goes through UpdateTime, so a Time change also switches the label's
        /// visibility.
        /// </summary>
        public static readonly BindableProperty TimeProperty = BindableProperty.Create(nameof(Time), typeof(string),
            typeof(BookingButtonWithTime), null, propertyChanged: (b, o, n) => ((BookingButtonWithTime)b).UpdateTime((string)n));

        /// <summary>
        /// The command runs on a tap anywhere on the frame; no CommandParameter is set, so it
        /// receives null.
        /// </summary>
        public static readonly BindableProperty CommandProperty = BindableProperty.Create(nameof(Command), typeof(ICommand),
            typeof(BookingButtonWithTime), null, propertyChanged: (b, o, n) => ((BookingButtonWithTime)b)._tap.Command = (ICommand)n);

        private readonly Label _text;
        private readonly Label _time;
        private readonly TapGestureRecognizer _tap;

        public BookingButtonWithTime()
        {
            CornerRadius = 8;
            Padding = new Thickness(10);
            BackgroundColor = Business.Resources.Colors.BookingButton;
            _text = new Label
            {
                TextColor = Color.White,
                FontAttributes = FontAttributes.Bold,
                FontSize = FontDimen.MediumPlus,
                HorizontalOptions = LayoutOptions.CenterAndExpand,
                VerticalOptions = LayoutOptions.Center
            };
            _time = new Label
            {
                TextColor = Color.White,
                FontSize = FontDimen.Medium,
                HorizontalOptions = LayoutOptions.End,
                VerticalOptions = LayoutOptions.Center,
                IsVisible = false
            };
            // The text label expands to take the free width, which pushes the time label to the
            // right end.
            Content = new StackLayout
            {
                Orientation = StackOrientation.Horizontal,
                Children = { _text, _time }
            };
            _tap = new TapGestureRecognizer();
            GestureRecognizers.Add(_tap);
        }

        public string Text
        {
            get => (string)GetValue(TextProperty);
            set => SetValue(TextProperty, value);
        }

        public string Time
        {
            get => (string)GetValue(TimeProperty);
            set => SetValue(TimeProperty, value);
        }

        public ICommand Command
        {
            get => (ICommand)GetValue(CommandProperty);
            set => SetValue(CommandProperty, value);
        }

        private void UpdateTime(string time)
        {
            _time.Text = time;
            // For example, a Time of " " is stored as the label text but hides the label.
            _time.IsVisible = !string.IsNullOrWhiteSpace(time);
        }
    }
}
