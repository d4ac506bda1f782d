/*
 * Bottom popup for order price details that hands the caller's parameters to the view model held
 * in its binding context.
 */
using Rg.Plugins.Popup.Pages;
using Shared.Business.Popups;
using Shared.Core.Extender;
using Xamarin.Forms.Xaml;

namespace Shared.Business.Components.Branch.Delivery
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class OrderConfirmPriceDetailPopup : BottomPopupPage
    { 
        public OrderConfirmPriceDetailPopup(OrderPriceDetailParams detailParams)
        {
            InitializeComponent();

            // Runs after InitializeComponent, which loads the page's XAML, so the binding context
            // is read only once the page is built.
            this.BindingContext.CastObject<OrderPriceDetailViewModel>().UpdateParam(detailParams);
        }
    }
}
