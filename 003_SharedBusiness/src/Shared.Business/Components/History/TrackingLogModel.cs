/*
 * Holds the two trip endpoints and the tracking log string that OnViewRoute passes to
 * RouteTripDetail to show a past trip's route.
 */
using Xamarin.Forms.GoogleMaps;

namespace Shared.Business.Components.History
{
    public class TrackingLogModel
    {
        public TrackingLogModel(Position srcAddress, Position dstAddress, string trackingLog)
        {
            SrcAddress = srcAddress;
            DstAddress = dstAddress;
            TrackingLog = trackingLog;
        }

        public Position SrcAddress { set; get; }

        public Position DstAddress { set; get; }

        public string TrackingLog { set; get; }
    }
}
