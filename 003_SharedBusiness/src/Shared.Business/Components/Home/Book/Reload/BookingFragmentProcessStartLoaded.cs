/*
 * Reload process used when the booking screen starts. It fills the source address from the device
 * location when one is known; otherwise it uses the saved source address, or the last cached
 * location when that address is invalid. Each path draws the start marker and checks landmark
 * vehicles at that point.
 */
using Shared.Business.Models;
using Shared.Business.Models.Extender;
using Shared.Business.Storage;
using Shared.Business.Storage.Preference;
using Shared.Business.Utilities;
using Xamarin.Forms.GoogleMaps;

namespace Shared.Business.Components.Home.Book.Reload
{
    public class BookingFragmentProcessStartLoaded : BookingFragmentProcessNone
    {
        public BookingFragmentProcessStartLoaded(BookingFragmentViewModel viewModel) : base(viewModel)
        {
        }

        public override void ShowSrcAddress()
        {
            // A current location that IsOrigin reports skips this branch and falls back to the
            // stored source address.
            if (!SessionStore.CurrentLocation.IsOrigin())
            {
                ShowSrcAddressWhenCurrentLocation(SessionStore.CurrentLocation);
                return;
            }

            if (!ActiveBooked.IsValidSrcAddress())
            {
                ActiveBooked.SrcAddress = new BaAddress(SharedCache.LastLocation);
            }

            ShowSrcAddressWhenDefault(ActiveBooked.SrcAddress);
        }

        private void ShowSrcAddressWhenCurrentLocation(Position position)
        {
            BookingProcess.UpdateSrcLocationAddress(position.Latitude, position.Longitude);
            CenterMarker.DrawStartMarker(position);
            ViewModel.UpdateLandmarkRouteVehicle(position.Latitude, position.Longitude);
        }

        private void ShowSrcAddressWhenDefault(BaAddress address)
        {
            Property.SetFromAddressText(address.UpdateAddress());
            CenterMarker.DrawStartMarker(address.Position);
            ViewModel.UpdateLandmarkRouteVehicle(address.Lat, address.Lng);
        }

        /// <summary>
        /// Without a known location, a one-shot handler is left on the center marker; it
        /// unsubscribes itself before moving, so a second position report does not move the camera
        /// again. With a known location, the camera goes to it at the page's zoom. The source
        /// address is first reloaded from that location unless IsBetweenLatLng holds for the stored
        /// source position.
        /// </summary>
        public override void MoveMapWhenSizeChanged()
        {
            if (SessionStore.CurrentLocation.IsOrigin())
            {
                CenterMarker.SubscribeLocationChanged(position =>
                {
                    CenterMarker.UnsubscribeLocationChanged();
                    Core.Log.Logger.Debug("UpdateLocationChanged =>>>", $"{position.Latitude},{position.Longitude}");
                    CenterMarker.MoveCenterCameraWithLoadSrcAddress(position);
                });
                MapManager.MoveCameraByZoom(ActiveBooked.SrcAddress.Position, MapManager.CurrentZoom);
            }
            else
            {
                if (ActiveBooked.SrcAddress.Position.IsBetweenLatLng(SessionStore.CurrentLocation))
                {
                    MapManager.MoveCameraByZoom(SessionStore.CurrentLocation, ViewModel.BookingPageViewModel.MapZoom);
                }
                else
                {
                    ShowSrcAddressWhenCurrentLocation(SessionStore.CurrentLocation);
                    MapManager.MoveCameraByZoom(SessionStore.CurrentLocation, ViewModel.BookingPageViewModel.MapZoom);
                }
            }
        }
    }
}
