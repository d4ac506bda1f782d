using Shared.Business.Components.Home.ViewCar;
using Xamarin.Forms;

namespace Shared.Business.Components.Branch.Delivery
{
    /// <summary>
    /// Waiting for a driver to take an order: the wait-driver fragment with the order's total above it
    /// </summary>
    public class OrderWaitDriverViewModel : WaitDriverFragmentViewModel
    {
        private View _alertView;

        public View AlertView
        {
            get => _alertView;
            set => SetProperty(ref _alertView, value);
        }

        protected override void SetContent()
        {
            base.SetContent();
            var alertView = new OrderWaitDriverPriceAlertFrame(() => { ActiveBooked.OrderTrip?.ShowPriceDetail(); });
            alertView.Update();
            AlertView = alertView;
        }
    }
}
