/*
 * Shows a promotion's detail page in a web view and swaps it for an error panel when loading fails
 * or there is no network. The page's URL is filled in from the session's admin value, the
 * promotion code and a random number, and the view model receives the same parameter.
 */
using System;
using Shared.Business.Resources;
using Shared.Business.Storage;
using Shared.Core.Extender;
using Shared.Core.Utilities;
using Syncfusion.SfBusyIndicator.XForms;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Shared.Business.Components.Promotion
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class PromotionDetail : ContentPage
    {
        public PromotionDetail(PromotionDetailParam param)
        {
            InitializeComponent();
            // A null param or view model leaves the code slot empty, since string.Format writes
            // null arguments as empty text.
            XWebView.Source = string.Format(ConfigSystem.DetailPromotionUrl, SessionStore.Net.Admin, param?.PromotionItemViewModel?.Code, new Random().Next());
            BindingContext.CastObject<PromotionDetailViewModel>().UpdateData(param);
        }

        private void WebviewNavigated(object sender, WebNavigatedEventArgs e)
        {
            Busyindicator.IsVisible = false;
            // The busy indicator is hidden for every result, but the error panel appears only when
            // the result is not Success.
            if (e.Result != WebNavigationResult.Success)
            {
                XErrorView.IsVisible = true;
                XWebView.IsVisible = false;
            }
        }
        
        private void WebviewNavigating(object sender, WebNavigatingEventArgs e)
        {
            // The navigation itself is not cancelled here; only the visibility of the views
            // changes.
            if (!Utils.IsNetConnected())
            {
                Busyindicator.IsVisible = false;
                XErrorView.IsVisible = true;
                XWebView.IsVisible = false;
            }
        }
    }
}
