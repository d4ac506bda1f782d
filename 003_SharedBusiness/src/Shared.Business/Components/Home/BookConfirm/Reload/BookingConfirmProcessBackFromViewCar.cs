/*
 * Restores the confirm screen when returning from the vehicle view. It redraws pickup, both
 * destinations and both routes from the stored booking and refreshes the promotion, without
 * requesting a new price. It ends by showing the no-car call popup.
 */
using Shared.Business.Components.Home.Book;
using Shared.Business.Components.Home.Book.Reload;
using Shared.Business.Components.Home.Main;
using Shared.Business.Utilities;
using Shared.Core.Extender;
using Xamarin.Essentials;

namespace Shared.Business.Components.Home.BookConfirm.Reload
{
    public class BookingConfirmProcessBackFromViewCar : BookingFragmentProcessNone
    {
        private BookingConfirmFragmentViewModel BookingConfirmVm => ViewModel.CastObject<BookingConfirmFragmentViewModel>();

        public BookingConfirmProcessBackFromViewCar(BookingFragmentViewModel viewModel) : base(viewModel)
        {
        }

        public override void SetContent()
        {
            base.SetContent();
            // Does nothing unless both stored destinations are available locations.
            Property.ShowDstAddress2(ActiveBooked.DstAddress2, ActiveBooked.DstAddress, MapManager);
            BookingConfirmVm.ConfirmBookingProperty.UpdatePromotion();
            BookingUtils.ShowNoCarPopupCallPhone(BookingConfirmVm.BookingPageViewModel);
        }

        public override void ShowSrcAddress()
        {
            // Forces pin mode, so the pickup is drawn as a fixed marker rather than a
            // map-following centre image.
            ViewModel.InitCenterMarker(false);
            Property.SetFromAddressText(UiUtils.UpdateAddress(ActiveBooked.SrcAddress));
            MapManager.DrawStartMarker(ActiveBooked.SrcAddress.Position);
        }

        public override void ShowDstAddress()
        {
            Property.ShowDstAddress(ActiveBooked.DstAddress, ActiveBooked, MapManager);

            // to check valid dstAddress and have polyline
            if (ActiveBooked.IsValidDstAddress())
            {
                BookingConfirmVm.Header.SetCloseHeader();
                MapManager.ClearPolyline();
                MapManager.AddPolyline(ActiveBooked.DstAddress.Polyline);
                // The second polyline is null when there is no second destination.
                MapManager.AddPolyline(ActiveBooked.DstAddress2?.Polyline);
                BookingConfirmVm.ConfirmBookingProperty.UpdateActiveVehicle();
            }
        }

        public override void MoveMapWhenSizeChanged()
        {
            // Camera-idle handling is locked before the zoom. The zoom itself is queued on the
            // main thread to fit the pickup, both routes and both destinations.
            CenterMarker.LockCameraIdled = true;
            MainThread.BeginInvokeOnMainThread(() => MapManager.ZoomBoundPolylineV2(ActiveBooked.SrcAddress, ActiveBooked.DstAddress.Polyline, ActiveBooked.DstAddress, ActiveBooked.DstAddress2?.Polyline, ActiveBooked.DstAddress2));
        }
    }
}
