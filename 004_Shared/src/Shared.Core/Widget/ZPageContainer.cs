using Xamarin.Forms;

namespace Shared.Core.Widget
{
    /// <summary>
    /// A page that shows one view under a title (developer screens that open a view on its own).
    /// </summary>
    public class ZPageContainer : ContentPage
    {
        public ZPageContainer(View view, string title)
        {
            Title = title;
            Content = view;
        }
    }
}
