/*
 * Shows web content on a page bound to WebViewPageParams. Its navigation handlers switch between
 * the busy indicator, the error view and the web view. A navigation that starts offline or a load
 * that fails shows the error view, and each navigation start is also passed to WebViewProcess.
 */
using Shared.Core.Log;
using Shared.Core.Utilities;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Shared.Business.Form
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class WebViewPage : ContentPage
    {
        public WebViewPage(WebViewPageParams param)
        {
            // Set before InitializeComponent so the XAML bindings see the parameters as they load.
            BindingContext = param;
            InitializeComponent();
        }

        private void WebviewNavigating(object sender, WebNavigatingEventArgs e)
        {
            if(!Utils.IsNetConnected())
            {
                Busyindicator.IsVisible = false;
                XErrorView.IsVisible = true;
                XWebView.IsVisible = false;
            }

            // Runs even when offline, after the error view is shown.
            WebViewProcess.ForwardingIfHas(sender, e);
        }


        private void WebviewNavigated(object sender, WebNavigatedEventArgs e)
        {
            Logger.Debug($"WebViewPage Url", e.Url);

            Busyindicator.IsVisible = false;

            // The indicator is hidden on every outcome, and only a failure also hides the title.
            if (e.Result != WebNavigationResult.Success)
            {
                XErrorView.IsVisible = true;
                XTitle.IsVisible = false;
                XWebView.IsVisible = false;
            }
         }
   }
}
