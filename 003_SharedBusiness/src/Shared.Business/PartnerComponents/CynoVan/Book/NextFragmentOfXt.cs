/*
 * Navigation for this partner's booking flow: it chooses between the destination screen
 * (BookingConfirmOfXt) and ConfirmFragment, and shows the header icon only on the confirm
 * fragment. A back press on the confirm fragment clears the trip details and returns to the
 * destination screen.
 */
using Shared.Business.Components.Home.Confirm;
using Shared.Business.Components.Home.Main;
using Shared.Business.Storage;
using Shared.Business.Components.Home.Book;

namespace Shared.Business.PartnerComponents.CynoVan.Book
{
    public class NextFragmentOfXt : NextFragment
    {
        public NextFragmentOfXt(IPageViewModel pageViewModel) : base(pageViewModel)
        {
        }

        protected override void ShowBookingConfirmFragment(BookingFragmentParam param)
        {
            IPageViewModel.Header.IsVisibleIcon = false;
            IPageViewModel.ShowView(new BookingConfirmOfXt(param));
        }

        public override void ShowBookingFragment(BookingFragmentParam param)
        {
            // A valid stored destination skips the destination screen and goes straight to
            // confirm.
            if (SessionStore.ActiveBooked.IsValidDstAddress())
            {
                ShowConfirmFragment();
                return;
            }

            ShowBookingConfirmFragment(param);
        }

        public override void ShowConfirmFragment(BookingFragmentParam bookingFragmentParam, ConfirmFragmentParam param = null)
        {
            // A confirm parameter goes to the confirm fragment; without one, the destination
            // screen opens with the booking parameter.
            if (param != null)
            {
                ShowConfirmFragment(param);
                return;
            }

            ShowBookingConfirmFragment(bookingFragmentParam);
        }

        public override void ShowConfirmFragment(ConfirmFragmentParam param = null)
        {
            IPageViewModel.Header.IsVisibleIcon = true;
            IPageViewModel.ShowView(new Components.Home.Confirm.ConfirmFragment(param));
        }

        public override bool OnBackPressedConfirmFragment(ActiveBookedStore activeBooked,
            ConfirmFragmentParam param)
        {
            // Both destinations are cleared, so the ShowBookingFragment call below always lands on
            // the destination screen. The method always returns true.
            activeBooked.ResetOtherUser();
            activeBooked.ResetComment();
            activeBooked.ResetDstAddress();
            activeBooked.ResetDstAddress2();
            activeBooked.ResetVehiclePrice();

            ShowBookingFragment(new BookingFragmentParam(Storage.Constant.BookingFragmentByTrip.BackFormConfirm));
            return true;
        }
    }
}
