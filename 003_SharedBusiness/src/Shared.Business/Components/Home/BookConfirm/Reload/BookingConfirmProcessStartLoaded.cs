/*
 * After the base size-change move, a valid destination sets the close header and runs the full
 * CheckPriceAndSaleOffCode. That call also switches a map-following marker to a pin. The method is
 * async void, so the caller does not wait for the price.
 */
using Shared.Business.Components.Home.Book;
using Shared.Business.Components.Home.Book.Reload;
using Shared.Connect.Constant;
using Shared.Core.Extender;

namespace Shared.Business.Components.Home.BookConfirm.Reload
{
    public class BookingConfirmProcessStartLoaded : BookingFragmentProcessStartLoaded
    {
        private BookingConfirmFragmentViewModel BookingConfirmVm => ViewModel.CastObject<BookingConfirmFragmentViewModel>();

        public BookingConfirmProcessStartLoaded(BookingFragmentViewModel viewModel) : base(viewModel)
        {
        }

        public override async void MoveMapWhenSizeChanged()
        {
            base.MoveMapWhenSizeChanged();
            if (ActiveBooked.IsValidDstAddress())
            {
                BookingConfirmVm.Header.SetCloseHeader();
                await BookingConfirmVm.CheckPriceAndSaleOffCode(PromotionActionType.CallFromApp, true);
            }
        }
    }
}
