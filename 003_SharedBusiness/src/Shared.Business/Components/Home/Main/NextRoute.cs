using Shared.Business.Components.Home.Confirm;
using Shared.Business.Components.Home.ViewCar;
using Shared.Business.Storage;

namespace Shared.Business.Components.Home.Main
{
    /// <summary>
    /// The fragments of a kind of trip (taxi by default) after the booking step: confirm, wait for a driver, driver info
    /// </summary>
    public class NextRoute
    {
        protected IPageViewModel IPageViewModel { get; }

        public NextRoute(IPageViewModel pageViewModel)
        {
            IPageViewModel = pageViewModel;
            InitTripResource();
        }

        /// <summary>
        /// The texts shown along the trip
        /// </summary>
        protected virtual void InitTripResource()
        {
            SessionStore.ActiveBooked.Resource = new TripResource();
        }

        public virtual void ShowConfirmFragment(ConfirmFragmentParam param)
        {
            IPageViewModel.ShowView(new ConfirmFragment(param));
        }

        public virtual void ShowViewCarFragment()
        {
            IPageViewModel.ShowView(new WaitDriverFragment());
        }

        public virtual void ShowViewCarDriverInfoFragment()
        {
            IPageViewModel.ShowView(new DriverInfoFragment());
        }
    }
}
