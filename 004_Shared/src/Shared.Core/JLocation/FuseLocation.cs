using System;
using System.Threading;
using System.Threading.Tasks;
using Shared.Core.Log;
using Xamarin.Essentials;

namespace Shared.Core.JLocation
{
    /// <summary>
    /// Location updates read from the device's location service at a fixed interval: a new position raises
    /// LocationChanged, a failure LocationError, and each update the service's status (its fix or none) GpsStatusChanged.
    /// ClientStatus is Connect while the updates run and have a fix; a (re)start hands its status and its first position on.
    /// </summary>
    internal class FuseLocation : IFuseLocation
    {
        private Timer _timer;
        private Location _last;

        public FuseLocationStatus ClientStatus { get; private set; } = FuseLocationStatus.Disconnect;

        public Action<IFuseLocation, Location> LocationChanged { get; set; }

        public Action<IFuseLocation, FuseLocationError> LocationError { get; set; }

        public Action<FuseLocationStatus> GpsStatusChanged { get; set; }

        public void StartLocationUpdates(int intervalMillis)
        {
            _timer?.Dispose();
            _last = null;
            GpsStatusChanged?.Invoke(ClientStatus);
            _timer = new Timer(_ => MainThread.BeginInvokeOnMainThread(Update), null, 0, intervalMillis);
        }

        public async Task<bool> IsLocationWhenInUse()
        {
            return await Permissions.CheckStatusAsync<Permissions.LocationWhenInUse>() == PermissionStatus.Granted;
        }

        private async void Update()
        {
            Location location;
            try
            {
                location = await Geolocation.GetLastKnownLocationAsync();
            }
            catch (Exception e)
            {
                SetStatus(FuseLocationStatus.Disconnect);
                LocationError?.Invoke(this, new FuseLocationError(nameof(Geolocation), e));
                return;
            }

            SetStatus(location == null ? FuseLocationStatus.Disconnect : FuseLocationStatus.Connect);
            if (location == null || IsSame(location, _last))
            {
                return;
            }

            _last = location;
            LocationChanged?.Invoke(this, location);
        }

        private void SetStatus(FuseLocationStatus status)
        {
            if (ClientStatus != status)
            {
                ClientStatus = status;
                Logger.Debug(nameof(FuseLocation), status);
            }

            GpsStatusChanged?.Invoke(status);
        }

        private static bool IsSame(Location a, Location b)
        {
            return b != null && a.Latitude == b.Latitude && a.Longitude == b.Longitude && a.Timestamp == b.Timestamp;
        }
    }
}
