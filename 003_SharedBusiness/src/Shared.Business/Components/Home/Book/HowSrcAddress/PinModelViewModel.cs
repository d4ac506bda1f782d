/*
 * Replaces the centered image with a drawn start pin. The image stays hidden and camera-idle
 * events are ignored, so each move that should change the source address draws the pin and calls
 * BookingProcess.OnRegionChangeCompleted itself.
 */
using Shared.Business.Components.Home.Main.Maps;
using Xamarin.Forms.GoogleMaps;

namespace Shared.Business.Components.Home.Book.HowSrcAddress
{
    public class PinModelViewModel : CenterImageViewModel
    {
        public PinModelViewModel(BookingFragmentViewModel viewModel) : base(viewModel)
        {
            IsVisible = false;
        }

        public override void CameraIdled(CameraPosition cameraPosition)
        {
        }

        public override void DrawStartMarker(Position position)
        {
            MapManager.DrawStartMarker(position);
        }

        public override void TapMyLocationExecute(Position position, double zoom)
        {
            // LockCameraIdled is raised before the camera moves. The source region is then updated
            // directly from the tapped position rather than from a camera event.
            LockCameraIdled = true;
            MapManager.MoveCameraByZoom(position, zoom);
            DrawStartMarker(position);
            BookingProcess.OnRegionChangeCompleted(position);
        }

        public override void MoveCenterCameraWithLoadSrcAddress(Position position, float zoom = 0)
        {
            DrawStartMarker(position);
            MapManager.MoveCameraToMyLocation(position.Latitude, position.Longitude);
            BookingProcess.OnRegionChangeCompleted(position);
        }

        public override void MoveCenterCameraNotLoadSrcAddress(Position position)
        {
            LockCameraIdled = true;
            base.MoveCenterCameraNotLoadSrcAddress(position);
        }

        public override bool IsMoveMap => false;
    }
}
