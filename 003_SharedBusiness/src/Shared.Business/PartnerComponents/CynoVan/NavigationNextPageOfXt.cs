/*
 * Plugs this partner's pages into the shared navigation: the booking next-fragment, the home
 * booking page and the account detail page, each created new on every call.
 */
using Shared.Business.Components;
using Shared.Business.Components.Home.Main;
using Shared.Business.PartnerComponents.CynoVan.Account;
using Shared.Business.PartnerComponents.CynoVan.Book;
using Shared.Core.Widget;

namespace Shared.Business.PartnerComponents.CynoVan
{
    public class NavigationNextPageOfXt : NavigationNextPage
    {
        public override NextFragment GetBookNextFragment(IPageViewModel pageViewModel)
        {
            return new NextFragmentOfXt(pageViewModel);
        }

        public override LfContentPage GetHomeBookingPage()
        {
            return new BookingPageOfXt();
        }

        public override void ShowAccountDetailPage()
        {
            // Unlike the other overrides, this one pushes the page through PageMap instead of
            // returning it.
            PageMap.Next(new AccountDetailV3Page());
        }
    }
}
