/*
 * Shows the active booking's fare summary in a frame: distance, total price, promotion, base
 * price, an optional route alert and a cost-detail icon. The constructor sets whether the price
 * breakdown starts open, and the tap handler toggles it. Both keep the alert divider visible
 * exactly when the breakdown is hidden. Update reads everything from SessionStore.ActiveBooked on
 * each call, so it must run again after that booking changes. With no vehicle info it hides the
 * icon and returns before building the icon's model and command.
 */
using System;
using System.Linq;
using Shared.Business.Components.Home.Confirm;
using Shared.Business.Resources;
using Strings = Shared.Business.Resources.Strings;
using Shared.Business.Storage;
using Shared.Business.Storage.Bo;
using Shared.Connect.Controller.OrderTrip;
using Shared.Core.Extender;
using Shared.Core.MVVM;
using Shared.Core.Resources;
using Shared.Core.Utilities;
using Shared.Core.Widget;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Shared.Business.Components.Home.ViewCar.DriverInfoView
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class PriceAlertView : Core.Widget.JFrame
    {
        /// <summary>
        /// Read on every access, so it reflects whichever booking the session holds now, not the
        /// one present at construction.
        /// </summary>
        public ActiveBookedStore ActiveBooked => SessionStore.ActiveBooked;

        public PriceAlertView(bool isVisibleDetail)
        {
            InitializeComponent();
            DetailPrice.IsVisible = isVisibleDetail;
            DividerAlert.IsVisible = !DetailPrice.IsVisible;
        }

        public void Update(bool isVisibleRouteAlert)
        {
            var distanceRoute = "0 km";
            // A null VehicleInfo makes this lifted comparison false, so a missing, zero or
            // negative distance keeps the "0 km" default.
            if (ActiveBooked.VehicleInfo?.Distance > 0)
            {
                // The distance is divided by 1000 before formatting, e.g. 2500 becomes 2.5 passed
                // to FormatDistanceV2, then suffixed with " km".
                distanceRoute = $"{(ActiveBooked.VehicleInfo.Distance/1000.0f).FormatDistanceV2()} km";
            }

            Distance.Text = distanceRoute;

            TotalPrice.Text = Utils.FormatMoneyByVnd(ActiveBooked.VehicleInfo?.TotalMoney);

            var percentSale = ActiveBooked.VehicleInfo?.PercentSale ?? 0;
            // A positive percentage is inserted in brackets, e.g. 15 gives "(15%)". Otherwise the
            // promotion title gets an empty placeholder.
            TitlePromotion.Text = percentSale > 0 ? string.Format(Strings.ViewCarPromotion, $"({percentSale}%)") : string.Format(Strings.ViewCarPromotion, string.Empty);
            PromotionPrice.Text = Utils.FormatMoneyByVnd(ActiveBooked.VehicleInfo?.MoneySale);

            TitlePrice.Text = ActiveBooked.IsValidPromotion() ? string.Format(Strings.ViewCarPrice, Strings.SalesHasText) : string.Format(Strings.ViewCarPrice, string.Empty);
            Price.Text = Utils.FormatMoneyByVnd(ActiveBooked.VehicleInfo?.Price);

            DetailAlert.IsVisible = isVisibleRouteAlert;
            // Route and RouteOption are dereferenced only when the alert is shown, without null
            // checks.
            if (isVisibleRouteAlert) LabelAlert.Text = ActiveBooked.Route.RouteOption.NotifyContent;


            // Without vehicle info the cost-detail icon is hidden and no command is attached.
            if (ActiveBooked.VehicleInfo == null)
            {
                PaymentDetailIcon.IsVisible = false;
                return;
            };

            // The model carries only the vehicle id, which UpdateIconCostDetail matches against
            // CarTypeIncreasePrices.
            var vm = new VehicleTypeModel(new VehicleType { VehicleId = ActiveBooked.VehicleType.VehicleId });
            var vehiclePrice = ConfirmProcess.GetVehiclePrice(ActiveBooked.VehicleType.VehicleId, ActiveBooked);

            // The estimate is visible only when GetVehiclePrice returns non-whitespace text in its
            // first item.
            vm.PriceEstimate = new LabelLabelViewModel<string, string, double>
            {
                Text = vehiclePrice.Item1,
                IsVisible = !string.IsNullOrWhiteSpace(vehiclePrice.Item1)
            };
            
            UpdateIconCostDetail(vm, ActiveBooked);
            PaymentDetailIcon.IsVisible = true;
            PaymentDetailIcon.TextColor = Core.Resources.Colors.Primary;

            // The command is replaced on every Update, and the lambda reads ActiveBooked at tap
            // time, so it uses the booking code current when tapped.
            PaymentDetailIcon.Command = new DelegateCommand(() =>
            {
                PaymentDetailIconTapExecute(ActiveBooked.BookCode);
            }, 500);
        }

        protected void UpdateIconCostDetail(VehicleTypeModel vm, ActiveBookedStore activeBooked)
        {
            // The icon shows only when DistanceAb is positive.
            vm.IconViewModel.IsVisible = activeBooked.DistanceAb > 0;

            var priceCarType = activeBooked.CarTypeIncreasePrices?.FirstOrDefault(item => item.CarType == vm.Model.VehicleId);
            if (priceCarType == null) return;
            // The icon is red when the matching car type has any price increases and primary
            // otherwise. If no entry matches, the previous color is kept.
            vm.IconViewModel.TextColor = priceCarType.PriceIncreases.Count > 0 ? Business.Resources.Colors.RedMain : Core.Resources.Colors.Primary;
        }

        private void PaymentDetailIconTapExecute(string bookId)
        {
            PageMap.ShowPaymentPriceModalForCurrentTrip(bookId);
        }

        private void TapGestureRecognizer_OnTapped(object sender, EventArgs e)
        {
            DetailPrice.IsVisible = !DetailPrice.IsVisible;
            DividerAlert.IsVisible = !DetailPrice.IsVisible;
        }
    }
}
