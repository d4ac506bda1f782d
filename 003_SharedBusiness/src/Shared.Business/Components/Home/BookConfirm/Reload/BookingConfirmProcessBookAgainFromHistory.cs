/*
 * Restores the confirm screen when booking again from history. It shows the pickup as a pin and
 * fills the destination row. When the destination is valid, it sets the close header and requests
 * a fresh price.
 */
using Shared.Business.Components.Home.Book;
using Shared.Business.Components.Home.Book.Reload;
using Shared.Business.Utilities;
using Shared.Connect.Constant;
using Shared.Core.Extender;

namespace Shared.Business.Components.Home.BookConfirm.Reload
{
    public class BookingConfirmProcessBookAgainFromHistory : BookingFragmentProcessNone
    {
        private BookingConfirmFragmentViewModel BookingConfirmVm => ViewModel.CastObject<BookingConfirmFragmentViewModel>();

        public BookingConfirmProcessBookAgainFromHistory(BookingFragmentViewModel viewModel) : base(viewModel)
        {
        }

        public override void ShowSrcAddress()
        {
            ViewModel.InitCenterMarker(false);
            Property.SetFromAddressText(UiUtils.UpdateAddress(ActiveBooked.SrcAddress));
            CenterMarker.DrawStartMarker(ActiveBooked.SrcAddress.Position);
        }

        public override async void ShowDstAddress()
        {
            Property.ShowDstAddress(ActiveBooked.DstAddress, ActiveBooked, MapManager);
            if (ActiveBooked.IsValidDstAddress())
            {
                BookingConfirmVm.Header.SetCloseHeader();
                // Calls RequestPriceAndSaleOffCode directly, skipping the marker switch, because
                // ShowSrcAddress has already set pin mode.
                await BookingConfirmVm.RequestPriceAndSaleOffCode(PromotionActionType.CallFromApp, true);
            }
        }

        public override void MoveMapWhenSizeChanged()
        {
            CenterMarker.LockCameraIdled = true;
            // With a valid destination, the base camera move is skipped. Otherwise the base move
            // runs.
            if (!ActiveBooked.IsValidDstAddress())
            {
                base.MoveMapWhenSizeChanged();
            }
        }
    }
}
