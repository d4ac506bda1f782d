// Stand-in for Syncfusion Essential Studio for Xamarin (not served here): only the members this project calls, written from its callers.
using Xamarin.Forms;

namespace Syncfusion.XForms.AvatarView
{
    public enum ContentType
    {
        Image,
        Custom
    }

    public class SfAvatarView : View
    {
        public static readonly BindableProperty ImageSourceProperty = BindableProperty.Create(nameof(ImageSource), typeof(ImageSource), typeof(SfAvatarView), null);

        public ImageSource ImageSource
        {
            get => (ImageSource)GetValue(ImageSourceProperty);
            set => SetValue(ImageSourceProperty, value);
        }

        public ContentType ContentType { get; set; }

        public Color BorderColor { get; set; }

        public double BorderWidth { get; set; }

        public Thickness CornerRadius { get; set; }
    }
}
