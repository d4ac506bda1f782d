/*
 * Fills a frame with the active booking's discount and, when asked, its route notice; values are
 * read from SessionStore on every Update call.
 */
using Shared.Business.Resources;
using Shared.Business.Storage;
using Shared.Core.Utilities;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Shared.Business.Components.Home.ViewCar.DriverInfoView
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class OnlyPromotionAlert : Core.Widget.JFrame
    {
        public ActiveBookedStore ActiveBooked => SessionStore.ActiveBooked;

        public OnlyPromotionAlert()
        {
            InitializeComponent();
        }

        public void Update(bool isVisibleRouteAlert)
        {
            PromotionTitle.Text = string.Format(Strings.ViewCarPromotion, string.Empty);
            // A positive MoneySale is shown as VND; otherwise PercentSale is shown, e.g. 10 gives
            // "10 %", and a null VehicleInfo gives " %".
            PromotionValue.Text = ActiveBooked.VehicleInfo?.MoneySale > 0
                ? Utils.FormatMoneyByVnd(ActiveBooked.VehicleInfo.MoneySale)
                : ActiveBooked.VehicleInfo?.PercentSale + " %";

            GridAlert.IsVisible = isVisibleRouteAlert;
            // A hidden grid keeps whatever notice text it last had.
            if (isVisibleRouteAlert)
            {
                LabelAlert.Text = ActiveBooked.Route.RouteOption.NotifyContent;
            }
        }
    }
}
