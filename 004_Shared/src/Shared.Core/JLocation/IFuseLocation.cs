using System;
using System.Threading.Tasks;
using Xamarin.Essentials;

namespace Shared.Core.JLocation
{
    /// <summary>
    /// Location updates of the device.
    /// </summary>
    public interface IFuseLocation
    {
        FuseLocationStatus ClientStatus { get; }

        Action<IFuseLocation, Location> LocationChanged { get; set; }

        Action<IFuseLocation, FuseLocationError> LocationError { get; set; }

        Action<FuseLocationStatus> GpsStatusChanged { get; set; }

        /// <summary>
        /// Starts (or restarts) the updates, one every intervalMillis.
        /// </summary>
        void StartLocationUpdates(int intervalMillis);

        Task<bool> IsLocationWhenInUse();
    }
}
