/*
 * Keeps the last advertise parameter in a static field and shows a popup for it when it has an
 * image link. Tapping the image closes the popup and then opens the web link, if there is one.
 */
using Shared.Business.Components.Register;
using Shared.Core.Widget;
using Xamarin.Forms;

namespace Shared.Business.Form
{
    /// <summary>
    /// The back-route advertise: its image (a tap opens its web page) and a close button. Show() without a
    /// parameter shows the advertise last received.
    /// </summary>
    public class BackRouteAdvertisePopup : LfPopupPage
    {
        /// <summary>
        /// Shared by all instances; Show(param) replaces it, even with null, so a later Show() then
        /// shows nothing.
        /// </summary>
        private static BackRouteAdvertiseParam _lastParam;

        public BackRouteAdvertisePopup(BackRouteAdvertiseParam param)
        {
            var image = new Image { Source = param.LinkImage, Aspect = Aspect.AspectFit };
            var tap = new TapGestureRecognizer();
            tap.Tapped += async (sender, args) =>
            {
                // Dismissed first so the web page opens after the popup has closed; a blank
                // LinkWeb only closes it.
                await DismissAsync();
                if (!string.IsNullOrWhiteSpace(param.LinkWeb))
                {
                    PageMap.Next(new WebViewPage(new WebViewPageParams { WebUrl = param.LinkWeb }));
                }
            };
            image.GestureRecognizers.Add(tap);

            var close = new Button { Text = "X", HorizontalOptions = LayoutOptions.End };
            close.Clicked += async (sender, args) => await DismissAsync();

            Content = new StackLayout { Padding = 20, VerticalOptions = LayoutOptions.Center, Children = { close, image } };
        }

        public static void Show(BackRouteAdvertiseParam param)
        {
            _lastParam = param;
            Show();
        }

        public static void Show()
        {
            // With no parameter or a blank image link, nothing is shown.
            if (_lastParam == null || string.IsNullOrWhiteSpace(_lastParam.LinkImage))
            {
                return;
            }

            ShowAsync(new BackRouteAdvertisePopup(_lastParam));
        }
    }
}
