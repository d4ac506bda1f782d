/*
 * Draws one past trip when the view is created. It clears the map, places start and end markers,
 * and draws a polyline from the source address through the tracking log to the destination. After
 * a fixed delay, it fits the camera to that route.
 */
using System.Threading.Tasks;
using Shared.Business.Components.Home.Main.Maps;
using Shared.Core.MVVM;
using Shared.Core.Resources;
using Xamarin.Essentials;
using Xamarin.Forms.GoogleMaps;

namespace Shared.Business.Components.History
{
    public class RouteTripDetailViewModel : ViewModel
    {
        private MapManager MapManager { get; set; }
        private TrackingLogModel TrackingLogModel { get; set; }

        public RouteTripDetailViewModel(MapManager mapManager, TrackingLogModel trackingLogModel)
        {
            MapManager = mapManager;
            TrackingLogModel = trackingLogModel;
        }

        public override async void OnCreateView()
        {
            base.OnCreateView();
            // Clearing first removes markers and lines left over from any earlier trip.
            MapManager.Clear();
            MapManager.DrawStartMarker(TrackingLogModel.SrcAddress);
            MapManager.DrawEndMarker(TrackingLogModel.DstAddress);
            MapManager.ClearPolyline();
            Polyline polylines = MapManager.DrawPolyline(TrackingLogModel.SrcAddress, TrackingLogModel.DstAddress, TrackingLogModel.TrackingLog);
            // The zoom waits 2000 ms after drawing, then is posted to the main thread with the
            // start, the drawn polyline and the end as bounds.
            await Task.Delay(2000);
            MainThread.BeginInvokeOnMainThread(() =>
            {
                MapManager.ZoomBoundPolyline(TrackingLogModel.SrcAddress, polylines, TrackingLogModel.DstAddress);
            });
        }
    }
}
