/*
 * Shows a web page built from the passed parameters, and swaps the web view for an error view when
 * the device looks offline as navigation starts, or when a navigation ends without success.
 */
using Shared.Core.Utilities;
using Shared.Core.Widget;
using System.Runtime.CompilerServices;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Shared.Core.Log;
using Shared.Core.Resources;

namespace Shared.Business.Form{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class WebViewV2Page : ContentPage{
        public WebViewV2Page(WebViewPageParams param)
        {
            // The parameters become the binding context before the XAML components are built.
            BindingContext = param;
            InitializeComponent();
        }
       
        void WebviewNavigating(object sender, WebNavigatingEventArgs e)
        {
            // Only visibility changes here; the navigation is not cancelled, so forwarding below
            // still runs.
            if (!Utils.IsNetConnected())
            {
                Busyindicator.IsVisible = false;
                XErrorView.IsVisible = true;
                XWebView.IsVisible = false;
            }
            WebViewProcess.ForwardingIfHas(sender, e);

        }
        void WebviewNavigated(object sender, WebNavigatedEventArgs e)
        {
            Logger.Debug("WebViewPage Url", e.Url);
            Busyindicator.IsVisible = false;
            // Any result other than Success, such as Timeout or Failure, also hides the title.
            if (e.Result != WebNavigationResult.Success)
            {
                XErrorView.IsVisible = true;
                XTitle.IsVisible = false;
                XWebView.IsVisible = false;
            }
        }
    }
}
