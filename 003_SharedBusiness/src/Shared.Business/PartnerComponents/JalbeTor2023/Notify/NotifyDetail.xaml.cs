/*
 * Shows a detail page around an embedded web view and offers a command that opens the home booking
 * page. The constructor attaches that command to the passed parameters and makes them the binding
 * context. The navigation handlers swap the busy indicator and web view for an error view when
 * there is no network or a load fails.
 */
using Shared.Core.Utilities;
using Shared.Business.Form;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Shared.Core.Resources;
using Shared.Core.Model;

namespace Shared.Business.PartnerComponents.JalbeTor2023.Notify
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class NotifyDetail : ContentPage
    {
        public NotifyDetail(NotifyDetailPageParams param)
        {
            // Set before the binding context and component load, so bindings pick up the command.
            param.ToBookCarCommand = new Core.MVVM.DelegateCommand(ToBookCarExecute, 500L);
            BindingContext = param;
            InitializeComponent();
        }

        private void ToBookCarExecute()
        {
            PageMap.NextHomeBookingPage();
        }

        private void WebviewNavigating(object sender, WebNavigatingEventArgs e)
        {
            if (!Utils.IsNetConnected())
            {
                Busyindicator.IsVisible = false;
                XErrorView.IsVisible = true;
                XWebView.IsVisible = false;
            }
            // Runs even when offline, because the network check only changes visibility and does
            // not cancel navigation.
            WebViewProcess.ForwardingIfHas(sender, e);
        }

        private void WebviewNavigated(object sender, WebNavigatedEventArgs e)
        {
            Core.Log.Logger.Debug("WebViewPage Url", e.Url);
            Busyindicator.IsVisible = false;
            if (e.Result != WebNavigationResult.Success)
            {
                XErrorView.IsVisible = true;
                // Unlike the offline path, a failed load also hides the title.
                XTitle.IsVisible = false;
                XWebView.IsVisible = false;
            }
        }
    }
}
