/*
 * The booking button for the confirm screen. Init sets the taxi route on the next fragment and
 * builds a button labelled with the book-taxi text. Tapping the button calls BookingTrip, which
 * passes the request to the confirm view model's validation and booking path.
 */
using Shared.Business.Components.Home.Book;
using Shared.Business.Components.Home.Book.HowRoute;
using Shared.Business.Resources;
using Shared.Business.Storage.Bo;
using Shared.Core.MVVM;

namespace Shared.Business.Components.Home.BookConfirm.HowRoute
{
    public class BookingConfirmFragmentByRoute : BookingFragmentByRoute
    {
        /// <summary>
        /// Kept with its concrete type because the base constructor only takes
        /// BookingFragmentViewModel.
        /// </summary>
        private readonly BookingConfirmFragmentViewModel _bookingConfirmFragmentViewModel;

        public BookingConfirmFragmentByRoute(BookingConfirmFragmentViewModel viewModel) : base(viewModel)
        {
            _bookingConfirmFragmentViewModel = viewModel;
        }

        protected override void Init(BookingFragmentViewModel viewModel)
        {
            // Uses the viewModel parameter rather than the field.
            viewModel.NextFragment.SetTaxiRoute(viewModel.BookingPageViewModel);

            var bookingButton = new LabelLabelViewModel<string, string, Xamarin.Forms.View>(() =>
            {
                BookingTrip();
            })
            {
                Text = Strings.BookTaxiBtn
            };
            BookingButton = bookingButton;
        }

        public override void BookingTrip(ScheduleOrder t = null)
        {
            _bookingConfirmFragmentViewModel.BookingTrip(t);
        }
    }
}
