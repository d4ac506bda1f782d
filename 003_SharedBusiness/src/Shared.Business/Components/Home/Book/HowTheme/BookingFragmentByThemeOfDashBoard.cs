/*
 * Dashboard variant of the booking theme: a back header, address history only, and a back button
 * that first closes any open popup.
 */
using System.Linq;
using Rg.Plugins.Popup.Pages;
using Rg.Plugins.Popup.Services;

namespace Shared.Business.Components.Home.Book.HowTheme
{
    public class BookingFragmentByThemeOfDashBoard : BookingFragmentByTheme
    {
        public BookingFragmentByThemeOfDashBoard(BookingFragmentViewModel viewModel) : base(viewModel)
        {
        }

        public override void SetHeaderView()
        {
            BookingPageViewModel.Header.SetBackHeader();
        }

        public override void RenderGrid()
        {
            ShowAddressHistory();
        }

        /// <summary>
        /// With a popup open, the top popup is popped without waiting and false is returned.
        /// Otherwise near-car updates stop; both destinations, the promotion and the utility
        /// services are cleared; the page navigates back; and true is returned.
        /// </summary>
        public override bool OnBackButtonPressed()
        {
            if (PopupNavigation.Instance.PopupStack.Any())
            {
                PopupNavigation.Instance.PopAsync();
                return false;
            }

            ViewModel.BookingProcess.StopNearCarRealtime();
            ViewModel.ActiveBooked.ResetDstAddress();
            ViewModel.ActiveBooked.ResetDstAddress2();
            ViewModel.ActiveBooked.ResetPromotion();
            ViewModel.ActiveBooked.UtilitiesServices?.Clear();
            PageMap.Back();
            return true;
        }
    }
}
