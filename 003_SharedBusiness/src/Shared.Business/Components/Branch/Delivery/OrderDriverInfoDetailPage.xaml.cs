/*
 * Popup page that shows an order's driver details: it passes an optional order parameter to its
 * view model and closes when tapped.
 */
using Shared.Connect;
using Shared.Core.Extender;
using Shared.Core.Widget;
using Shared.Data;
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Shared.Business.Components.Branch.Delivery
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class OrderDriverInfoDetailPage : LfPopupPage
    {
        public OrderDriverInfoDetailPage(OrderDetailParam param = null)
        {
            InitializeComponent();
            // Runs after InitializeComponent so the XAML-loaded view model is in BindingContext; a
            // null param is passed on unchanged.
            BindingContext.CastObject<OrderDriverInfoDetailViewModel>().UpdateParam(param);
        }

        private async void TapGestureRecognizer_OnTapped(object sender, EventArgs e)
        {
            // Event handlers must return void, so the dismissal is awaited inside an async void
            // method.
            await LfPopupPage.DismissAsync();
        }
    }
}
