/*
 * The reload process used on returning from the car view, and by the book-again subclass. After
 * the base content setup it refreshes the promotion and shows the no-car popup. It draws the
 * pickup marker, resets the destination label to its select prompt, and keeps the camera locked.
 */
using Shared.Business.Components.Home.Book;
using Shared.Business.Components.Home.Book.Reload;
using Shared.Business.Components.Home.Main;
using Shared.Business.Storage;
using Shared.Business.Utilities;
using Shared.Core.Extender;
using Shared.Core.Log;

namespace Shared.Business.PartnerComponents.CynoVan.Book.Reload
{
    public class BookingConfirmOfXtProcessBackFromViewCar : BookingFragmentProcessNone
    {
        /// <summary>
        /// The cast runs on every access; InitBookingFragmentNavigate passes a
        /// BookingConfirmOfXtViewModel here.
        /// </summary>
        private BookingConfirmOfXtViewModel BookingConfirmVm =>
            ViewModel.CastObject<BookingConfirmOfXtViewModel>();

        public BookingConfirmOfXtProcessBackFromViewCar(BookingFragmentViewModel viewModel) :
            base(viewModel)
        {
        }

        public override void SetContent()
        {
            base.SetContent();
            BookingConfirmVm.ConfirmBookingProperty.UpdatePromotion();
            BookingUtils.ShowNoCarPopupCallPhone(BookingConfirmVm.BookingPageViewModel);
        }

        public override void ShowSrcAddress()
        {
            Logger.Debug("BookingFragmentProcessBackFromViewCar Start", ActiveBooked.SrcAddress);

            Property.SetFromAddressText(UiUtils.UpdateAddress(ActiveBooked.SrcAddress));
            MapManager.DrawStartMarker(ActiveBooked.SrcAddress.Position);
        }

        public override void ShowDstAddress()
        {
            Property.SetToAddressText(ActiveBooked.Resource.BookSelectAddressToBtn);
        }

        public override void MoveMapWhenSizeChanged()
        {
            // The camera lock is set before the check, so it stays set when the move is skipped;
            // with a valid destination the base map move is skipped.
            CenterMarker.LockCameraIdled = true;
            if (ActiveBooked.IsValidDstAddress())
            {
                return;
            }
            
            base.MoveMapWhenSizeChanged();
        }
    }
}
