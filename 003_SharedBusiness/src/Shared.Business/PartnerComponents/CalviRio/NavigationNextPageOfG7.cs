/*
 * Supplies G7 screens to the shared navigation, with each override returning or opening a G7 or
 * partner page in place of the base one.
 */
using Shared.Business.Components;
using Shared.Business.Components.Home.Main;
using Shared.Business.PartnerComponents.CalviRio.Book;
using Shared.Business.PartnerComponents.CynoVan.Account;
using Shared.Core.Widget;
using Xamarin.Forms;

namespace Shared.Business.PartnerComponents.CalviRio
{
    public class NavigationNextPageOfG7 : NavigationNextPage
    {
        public override NextFragment GetBookNextFragment(IPageViewModel pageViewModel)
        {
            return new NextFragmentOfG7(pageViewModel);
        }

        public override LfContentPage GetHomeBookingPage()
        {
            return new BookingPageOfG7();
        }

        public override void ShowAccountDetailPage()
        {
            PageMap.Next(new AccountDetailV3Page());
        }

        public override Page GetSignInPage(string phoneNumber = null)
        {
            // The optional phone number is passed through unchanged, so null reaches the sign-in
            // page when none is given.
            return new Register.SignInPageOfG7(phoneNumber);
        }
    }
}
