/*
 * Overrides the shared route so that its driver-info step shows DriverInfoFragmentGalteTix through
 * the page view model.
 */
using Shared.Business.Components.Home.Main;
using Shared.Business.PartnerComponents.GalteTix.Book.ViewCar;

namespace Shared.Business.PartnerComponents.GalteTix.Book;

public class NextRouteGalteTix : NextRoute {
    public NextRouteGalteTix(IPageViewModel pageViewModel) : base(pageViewModel) {
    }

    public override void ShowViewCarDriverInfoFragment() =>
        IPageViewModel.ShowView(new DriverInfoFragmentGalteTix());
}
