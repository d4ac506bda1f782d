// Stand-in for Syncfusion Essential Studio for Xamarin (not served here): only the members this project calls, written from its callers.
using Xamarin.Forms;

namespace Syncfusion.XForms.Border
{
    [ContentProperty("Content")]
    public class SfBorder : ContentView
    {
        public static readonly BindableProperty BorderColorProperty = BindableProperty.Create(nameof(BorderColor), typeof(Color), typeof(SfBorder), Color.Default);

        public Color BorderColor
        {
            get => (Color)GetValue(BorderColorProperty);
            set => SetValue(BorderColorProperty, value);
        }

        public double BorderWidth { get; set; }

        public Thickness CornerRadius { get; set; }

        public bool HasShadow { get; set; }

        public Color ShadowColor { get; set; }
    }
}
