/*
 * Adapts the home NextRoute flow to delivery orders. It puts a TripOrderResource on the active
 * booking. It pushes OrderConfirmPage as the confirm step and shows the order waiting-driver and
 * driver-info fragments inside the current page view model.
 */
using Shared.Business.Components.Home.Confirm;
using Shared.Business.Components.Home.Main;
using Shared.Business.Storage;

namespace Shared.Business.Components.Branch.Delivery
{
    public class NextRouteDelivery : Home.Main.NextRoute
    {
        public NextRouteDelivery(IPageViewModel pageViewModel) : base(pageViewModel)
        {
        }

        protected override void InitTripResource()
        {
            SessionStore.ActiveBooked.Resource = new TripOrderResource();
        }

        public override void ShowConfirmFragment(ConfirmFragmentParam param)
        {
            PageMap.Next(new OrderConfirmPage(param));
        }

        public override void ShowViewCarFragment()
        {
            IPageViewModel.ShowView(new OrderWaitDriverFragment(), null);
        }

        public override void ShowViewCarDriverInfoFragment()
        {
            IPageViewModel.ShowView(new OrderDriverInfoFragment(), null);
        }
    }
}
