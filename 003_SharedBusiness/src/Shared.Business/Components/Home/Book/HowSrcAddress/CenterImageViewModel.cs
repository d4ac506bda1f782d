/*
 * Acts as the map's center marker for picking a source address: when the camera stops, its target
 * is handed to BookingProcess as the new region, and the camera-moving methods delegate to
 * MapManager. It also holds one location-changed action that callers set, clear and read back, and
 * a LockCameraIdled flag that subclasses raise before moving the camera.
 */
using Shared.Business.Components.Home.Main.Maps;
using Shared.Business.Resources;
using Shared.Business.Storage;
using Shared.Core.MVVM;
using Shared.Core.Resources;
using Xamarin.Forms.GoogleMaps;

namespace Shared.Business.Components.Home.Book.HowSrcAddress
{
    public class CenterImageViewModel : ImageViewModel, ICameraIdledEvent
    {
        protected readonly BookingFragmentViewModel ViewModel;
        protected MapManager MapManager => ViewModel.MapManager;
        protected BookingProcess BookingProcess => ViewModel.BookingProcess;

        private static ActiveBookedStore ActiveBooked => SessionStore.ActiveBooked;
        private System.Action<Position> EventLocationChanged { get; set; }

        /// <summary>
        /// The marker is tinted with the primary color only when Constants.IsMarkerTintColor is
        /// set, and is transparent otherwise.
        /// </summary>
        public CenterImageViewModel(BookingFragmentViewModel viewModel) : base(null, 500)
        {
            ViewModel = viewModel;
            TintColor = Constants.IsMarkerTintColor
                ? Shared.Core.Resources.Colors.Primary
                : Xamarin.Forms.Color.Transparent;
        }

        /// <summary>
        /// Only one action is held, so a second subscription replaces the first instead of adding
        /// to it.
        /// </summary>
        public void SubscribeLocationChanged(System.Action<Position> action)
        {
            EventLocationChanged = action;
        }

        public void UnsubscribeLocationChanged()
        {
            EventLocationChanged = null;
        }

        public System.Action<Position> GetActionLocationChanged()
        {
            return EventLocationChanged;
        }

        public virtual void CameraIdled(CameraPosition cameraPosition)
        {
            BookingProcess.OnRegionChangeCompleted(cameraPosition.Target);
        }

        public virtual void DrawStartMarker(Position position)
        {
        }

        public virtual void TapMyLocationExecute(Position position, double zoom)
        {
            MapManager.MoveCameraByZoom(position, zoom);
        }

        public virtual void MoveCenterCameraWithLoadSrcAddress(Position position, float zoom = 0)
        {
            MapManager.MoveCameraToMyLocation(position.Latitude, position.Longitude);
        }

        public virtual void MoveCenterCameraNotLoadSrcAddress(Position position)
        {
            MapManager.MoveCenterCamera(position);
        }

        /// <summary>
        /// True for this centered marker; the pin variant returns false.
        /// </summary>
        public virtual bool IsMoveMap => true;

        public bool LockCameraIdled { get; set; }
    }
}
