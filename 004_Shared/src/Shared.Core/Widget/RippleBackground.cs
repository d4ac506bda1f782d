/*
 * A ContentView whose content is a centred BoxView, hidden at first. OnPropertyChanged copies
 * Color onto the box and shows or hides it as IsStart changes. The box is only shown or hidden;
 * nothing here moves or scales it.
 */
using Xamarin.Forms;

namespace Shared.Core.Widget
{
    /// <summary>
    /// The ripple shown while waiting for a driver: drawn in Color while IsStart is true.
    /// </summary>
    public class RippleBackground : ContentView
    {
        public static readonly BindableProperty ColorProperty = BindableProperty.Create(nameof(Color), typeof(Color), typeof(RippleBackground), Color.Default);
        public static readonly BindableProperty IsStartProperty = BindableProperty.Create(nameof(IsStart), typeof(bool), typeof(RippleBackground), false);

        private readonly BoxView _ripple;

        public RippleBackground()
        {
            _ripple = new BoxView
            {
                HorizontalOptions = LayoutOptions.Center,
                VerticalOptions = LayoutOptions.Center,
                IsVisible = false
            };
            Content = _ripple;
        }

        public Color Color
        {
            get => (Color)GetValue(ColorProperty);
            set => SetValue(ColorProperty, value);
        }

        public bool IsStart
        {
            get => (bool)GetValue(IsStartProperty);
            set => SetValue(IsStartProperty, value);
        }

        protected override void OnPropertyChanged(string propertyName = null)
        {
            base.OnPropertyChanged(propertyName);
            // Skips changes raised before the constructor has assigned _ripple.
            if (_ripple == null)
            {
                return;
            }

            if (propertyName == ColorProperty.PropertyName)
            {
                _ripple.Color = Color;
            }
            else if (propertyName == IsStartProperty.PropertyName)
            {
                // IsStart false, the default, never reaches this line, but the box starts hidden
                // anyway, so the two agree.
                _ripple.IsVisible = IsStart;
            }
        }
    }
}
