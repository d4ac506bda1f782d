/*
 * Popup that gathers order notification items in its view model and displays itself; items that
 * arrive while it is already visible are only appended to the list, and a tap dismisses it.
 */
using System;
using Rg.Plugins.Popup.Pages;
using Shared.Core.Extender;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Shared.Business.Components.Branch.DeliveryMulti
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class AlertOrdersPopup : Core.Widget.LfPopupPage
    {
        public AlertCancelOrderViewModel ViewModel { get; set; }

        public AlertOrdersPopup()
        {
            InitializeComponent();
            // Read after InitializeComponent so any binding context set by the XAML is already in
            // place.
            ViewModel = BindingContext.CastObject<AlertCancelOrderViewModel>();
        }

        public async void Show(OrderNotifyItemViewModel model)
        {
            ViewModel.Add(model);
            // When already visible, the new item still joins the list, but the popup is not shown
            // a second time.
            if (IsShowing(this)) return;

            await Show(this);
        }

        private async void TapGestureRecognizer_OnTapped(object sender, EventArgs e)
        {
            await DismissAsync();
        }
    }
}
