/*
 * Hides the busy indicator once the web view's navigation completes and, if it did not succeed,
 * replaces the web view with an error view.
 */
using Syncfusion.SfBusyIndicator.XForms;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Shared.Business.PartnerComponents.GalteTix.Wallet
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class WalletTabView : Grid
    {
        public WalletTabView()
        {
            InitializeComponent();
            Busyindicator.AnimationType = AnimationTypes.SingleCircleMaterial;
        }

        private void WebviewNavigated(object sender, WebNavigatedEventArgs e)
        {
            Busyindicator.IsVisible = false;
            // Cancel, Timeout and Failure results all show the error view; the indicator is
            // already hidden in every case.
            if (e.Result != WebNavigationResult.Success)
            {
                XErrorView.IsVisible = true;
                XWebView.IsVisible = false;
            }
        }
    }
}
