/*
 * Compiled XAML view whose constructor builds its markup, then sets a fixed web image as the
 * CachedImage element's source.
 */
using Shared.Core.Resources;
using Xamarin.Forms.Xaml;

namespace Shared.Business.ZDeveloper.UI
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ZCacheImage
    {
        public ZCacheImage(string link)
        {
            // Must come first, because it creates CachedImage, which the next statement uses.
            InitializeComponent();
            CachedImage.Source = "https://media.example/Media/Uploads/promo/banner.png";
        }
    }
}
