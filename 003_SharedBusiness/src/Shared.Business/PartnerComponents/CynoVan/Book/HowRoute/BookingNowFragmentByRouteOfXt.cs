/*
 * A route helper for the destination screen: it builds the book-taxi button, and a tap checks the
 * region and the vehicle type before handing the booking to ConfirmBookingProcess. When that
 * process reports a Normal booking action, the stored priority is set to Urgent.
 */
using Shared.Business.Components.Home.Book;
using Shared.Business.Components.Home.Book.HowRoute;
using Shared.Business.Components.Home.Confirm;
using Shared.Business.Resources;
using Shared.Business.Storage;
using Shared.Business.Storage.Bo;
using Shared.Connect.Controller.OrderTrip;
using Shared.Core;
using Shared.Core.MVVM;

namespace Shared.Business.PartnerComponents.CynoVan.Book.HowRoute
{
    public class BookingNowFragmentByRouteOfXt : BookingFragmentByRoute
    {
        private readonly BookingConfirmOfXtViewModel _bookingConfirmOfXtViewModel;

        public BookingNowFragmentByRouteOfXt(BookingConfirmOfXtViewModel viewModel) : base(
            viewModel)
        {
            _bookingConfirmOfXtViewModel = viewModel;
        }

        protected override void Init(BookingFragmentViewModel viewModel)
        {
            // Sets the taxi route on the next-fragment helper and builds a button titled
            // BookTaxiBtn whose tap calls BookingTrip without a schedule.
            viewModel.NextFragment.SetTaxiRoute(viewModel.BookingPageViewModel);
            var BookingButton = new LabelLabelViewModel<string, string, Xamarin.Forms.View>(() => { BookingTrip(); });
            BookingButton.Text = Strings.BookTaxiBtn;
            this.BookingButton = BookingButton;
        }

        public override void BookingTrip(ScheduleOrder t = null)
        {
            if (_bookingConfirmOfXtViewModel.IsOutRegion())
            {
                return;
            }
            
            var vehicleType = ActiveBooked.VehicleType;
            // A missing vehicle type, or one that is not default-active, is replaced with the
            // route's active vehicle, and the method returns without booking, so a further tap is
            // needed.
            if (vehicleType == null || !vehicleType.DefaultActive)
            {
                ActiveBooked.VehicleType = ActiveBooked.GetActiveVehicleInRoute();
                return;
            }

            // Realtime near-car updates are stopped before the booking action starts.
            _bookingConfirmOfXtViewModel.BookingProcess.StopNearCarRealtime();
            _bookingConfirmOfXtViewModel.ConfirmBookingProcess.ActionBookCar(e =>
            {
                if (e == ActionBookCarEnum.Normal)
                    ActiveBooked.Priority = Connect.Constant.Priority.Urgent;
            });
        }
    }
}
