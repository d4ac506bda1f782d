/*
 * Wraps one white, centred, micro-size label in a frame with no padding or shadow, and routes the
 * bindable Text straight into that label.
 */
using Shared.Core.Resources;
using Xamarin.Forms;

namespace Shared.Business.Form
{
    /// <summary>
    /// A small round frame showing a count.
    /// </summary>
    public class BadgeView : Frame
    {
        /// <summary>
        /// The change callback writes the new value to the inner label, so the label updates only
        /// through Text; a null value clears the label instead of throwing, because of the
        /// null-conditional ToString.
        /// </summary>
        public static readonly BindableProperty TextProperty = BindableProperty.Create(nameof(Text), typeof(string), typeof(BadgeView), null,
            propertyChanged: (bindable, oldValue, newValue) => ((BadgeView)bindable)._label.Text = newValue?.ToString());

        private readonly Label _label;

        public BadgeView()
        {
            _label = new Label
            {
                TextColor = Color.White,
                FontSize = FontDimen.Micro,
                HorizontalOptions = LayoutOptions.Center,
                VerticalOptions = LayoutOptions.Center,
                HorizontalTextAlignment = TextAlignment.Center,
                VerticalTextAlignment = TextAlignment.Center
            };
            Padding = 0;
            HasShadow = false;
            Content = _label;
        }

        public string Text
        {
            get => (string)GetValue(TextProperty);
            set => SetValue(TextProperty, value);
        }
    }
}
