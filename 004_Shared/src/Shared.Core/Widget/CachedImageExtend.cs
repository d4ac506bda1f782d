using FFImageLoading.Forms;
using Xamarin.Forms;

namespace Shared.Core.Widget
{
    /// <summary>
    /// A cached (downloaded) image that can be tinted with one colour (TintColor; Color.Default keeps its colours).
    /// </summary>
    public class CachedImageExtend : CachedImage
    {
        public static readonly BindableProperty TintColorProperty = BindableProperty.Create(nameof(TintColor), typeof(Color), typeof(CachedImageExtend), Color.Default);

        public Color TintColor
        {
            get => (Color)GetValue(TintColorProperty);
            set => SetValue(TintColorProperty, value);
        }
    }
}
