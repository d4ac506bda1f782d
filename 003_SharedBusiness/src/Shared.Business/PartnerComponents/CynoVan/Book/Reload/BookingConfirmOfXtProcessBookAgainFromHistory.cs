/*
 * Reload process for booking again from history; it behaves exactly like the back-from-view-car
 * process it inherits.
 */
using Shared.Business.Components.Home.Book;

namespace Shared.Business.PartnerComponents.CynoVan.Book.Reload
{
    public class BookingConfirmOfXtProcessBookAgainFromHistory : BookingConfirmOfXtProcessBackFromViewCar
    {
        public BookingConfirmOfXtProcessBookAgainFromHistory(BookingFragmentViewModel viewModel) : base(viewModel)
        {
        }
    }
}
