/*
 * Customizes booking navigation so that the booking step shows either the confirm view or the
 * BookingConfirmOfXt view, depending on whether the active booking already has a valid
 * destination. Each switch goes through IPageViewModel, hiding the header icon for
 * BookingConfirmOfXt and showing it for ConfirmFragment. Backing out of confirmation clears trip
 * details from the store and reruns the booking step.
 */
using Shared.Business.Components.Home.Book;
using Shared.Business.Components.Home.Confirm;
using Shared.Business.Components.Home.Main;
using Shared.Business.Storage;
using Shared.Business.Storage.Constant;

namespace Shared.Business.PartnerComponents.CalviRio.Book
{
    public class NextFragmentOfG7 : NextFragment
    {
        public NextFragmentOfG7(IPageViewModel pageViewModel) : base(pageViewModel) { }
        protected override void ShowBookingConfirmFragment(BookingFragmentParam param)
        {
            IPageViewModel.Header.IsVisibleIcon = false;
            IPageViewModel.ShowView(new Shared.Business.PartnerComponents.CynoVan.Book.BookingConfirmOfXt(param), null);
        }

        public override void ShowBookingFragment(BookingFragmentParam param)
        {
            // A valid destination skips straight to confirmation with no ConfirmFragmentParam,
            // ignoring param.
            if (SessionStore.ActiveBooked.IsValidDstAddress())
            {
                ShowConfirmFragment();                
            }
            else
            {
                ShowBookingConfirmFragment(param);
            }
        }

        public override void ShowConfirmFragment(BookingFragmentParam bookingFragmentParam, ConfirmFragmentParam param = null)
        {
            // A confirm parameter takes precedence; without one, the booking-confirm view is shown
            // with the booking parameter.
            if (param != null)
            {
                ShowConfirmFragment(param);
            }
            else
            {
                ShowBookingConfirmFragment(bookingFragmentParam);
            }          
        }

        public override void ShowConfirmFragment(ConfirmFragmentParam param = null)
        {          
            IPageViewModel.Header.IsVisibleIcon = true;
            IPageViewModel.ShowView(new ConfirmFragment(param), null);
        }

        public override bool OnBackPressedConfirmFragment(ActiveBookedStore activeBooked, ConfirmFragmentParam param)
        {
            // These resets must run before ShowBookingFragment, which reads
            // SessionStore.ActiveBooked's destination to choose the next view.
            activeBooked.ResetOtherUser();
            activeBooked.ResetComment();
            activeBooked.ResetDstAddress();
            activeBooked.ResetDstAddress2();
            activeBooked.ResetVehiclePrice();
            ShowBookingFragment(new BookingFragmentParam(BookingFragmentByTrip.BackFormConfirm));
            return true;
        }
    }
}
