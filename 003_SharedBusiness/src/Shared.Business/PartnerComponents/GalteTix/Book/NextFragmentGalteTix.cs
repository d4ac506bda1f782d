/*
 * Plugs GalteTix views and processes into the shared booking flow by overriding NextFragment's
 * factory and navigation methods. SetTaxiRoute installs NextRouteGalteTix as NextRoute, and car
 * viewing runs through ViewCarTcpProcessGalteTix. Rating hides the header before it shows
 * RatingMainGrid.
 */
using Shared.Business.Components.Home.Book;
using Shared.Business.Components.Home.Main;
using Shared.Business.Components.Home.ViewCar.TcpProcess;
using Shared.Business.PartnerComponents.JalbeTor2023.Rating;
using Shared.Business.PartnerComponents.GalteTix.Book.ViewCar;

namespace Shared.Business.PartnerComponents.GalteTix.Book;

public class NextFragmentGalteTix : NextFragment {
    public NextFragmentGalteTix(IPageViewModel pageViewModel) :
        base(pageViewModel) {
    }

    public override ViewCarTcpProcess
        CreateViewCarTcpProcess(BookingPageViewModel model) => new ViewCarTcpProcessGalteTix(model);

    public override void SetTaxiRoute(IPageViewModel pageViewModel) =>
        NextRoute = new NextRouteGalteTix(pageViewModel);

    /// <summary>
    /// Both booking entry points build the same GalteTix confirmation fragment from the param.
    /// </summary>
    public override void ShowBookingFragment(BookingFragmentParam param) =>
        IPageViewModel.ShowView(new BookingConfirmFragmentGalteTix(param));

    protected override void ShowBookingConfirmFragment(BookingFragmentParam param) =>
        IPageViewModel.ShowView(new BookingConfirmFragmentGalteTix(param));

    public override void ShowBookingRating() {
        IPageViewModel.Header.SetHideHeader();
        IPageViewModel.ShowView(new RatingMainGrid());
    }
}
