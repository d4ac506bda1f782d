using Shared.Core.Widget;
using Xamarin.Forms;

namespace Shared.Business.Components.Register
{
    /// <summary>
    /// A page that shows one image (by path or URL) over the whole screen.
    /// </summary>
    public class ImageViewerPage : LfContentPage
    {
        public ImageViewerPage(string source)
        {
            NavigationPage.SetHasNavigationBar(this, true);
            BackgroundColor = Color.Black;
            Content = new Image
            {
                Source = source,
                Aspect = Aspect.AspectFit,
                HorizontalOptions = LayoutOptions.Fill,
                VerticalOptions = LayoutOptions.Fill
            };
        }
    }
}
