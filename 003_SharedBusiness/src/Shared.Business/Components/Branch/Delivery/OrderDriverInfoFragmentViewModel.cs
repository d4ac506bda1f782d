/*
 * Swaps the base price update for a price alert that waits for the driver; tapping it opens the
 * order's driver detail popup.
 */
using Shared.Business.Components.Home.Main;
using Shared.Business.Components.Home.ViewCar;

namespace Shared.Business.Components.Branch.Delivery
{
    public class OrderDriverInfoFragmentViewModel : DriverInfoFragmentViewModel
    {
        public override void UpdatePrice()
        {
            ShowPrice();
        }

        private void ShowPrice()
        {
            var alertView = new OrderWaitDriverPriceAlertFrame(() =>
                {
                    // IsVisibleFinish is read when the alert's action runs, not when the alert is
                    // built.
                    OrderUtils.ShowOrderDriverInfoDetail(IsVisibleFinish);
                });
            alertView.Update();
            AlertView = alertView;
        }
    }
}
