using System;
using System.Threading.Tasks;
using Shared.Business.Models.Extender;
using Shared.Business.Storage;
using Shared.Core;
using Shared.Core.JLocation;
using Shared.Core.Log;
using Xamarin.Essentials;
using Xamarin.Forms.GoogleMaps;
using Location = Xamarin.Essentials.Location;

namespace Shared.Business.Components.Home.Main
{
    /// <summary>
    /// Singleton bound to the shared fuse location service. It caches the latest fix and forwards
    /// status and position changes to GpsConnectionState and OnLocationChanged.
    /// </summary>
    public class LocationUpdateChanged
    {
        /// <summary>
        /// Thời gian tối đa phải lấy vị trí mới nhất khi có vị trí đã cache
        /// </summary>
        private const int MaxTimeForStartService = 20000;

        private const int UpdateTimer = 5000;

        #region Property
        /// <summary>
        /// Vị trí gần nhất
        /// </summary>
        public Location LastLocation { get; set; }

        /// <summary>
        /// Trạng thái kết nối GPS
        /// </summary>
        public Action<int, FuseLocationStatus> GpsConnectionState { get; set; }
        
        /// <summary>
        /// Gps location
        /// </summary>
        private static IFuseLocation FuseLocation => FuseLocationService.Current;
        #endregion

        /// <summary>
        /// With PublicationOnly, concurrent first access may run the constructor more than once.
        /// Only one instance is published, but each run reassigns the service callbacks.
        /// </summary>
        public static LocationUpdateChanged Current => Lazy.Value;
 
        public Action<Position> OnLocationChanged { get; set; }

        private LocationUpdateChanged()
        {
            // Plain assignment replaces any callbacks already set on the shared service.
            FuseLocation.LocationChanged = CurrentOnPositionChanged;
            FuseLocation.LocationError = CurrentOnPositionError;
            FuseLocation.GpsStatusChanged = GpsStatusChanged;
        }

        #region Method
 
        public static async Task StartLocationUpdateWhenEnableGps()
        {
            // A cached fix counts as fresh under 20000 ms. At 15 s old updates are not restarted;
            // at 25 s they are.
            if (Current.LastLocation != null && (DateTimeOffset.Now - Current.LastLocation.Timestamp).TotalMilliseconds < MaxTimeForStartService)
            {
                return;
            }

            var success = await FuseLocationService.EnableGps();
            if (!success)
            {
                Logger.Debug("StartLocationUpdate chưa bật vị trí");
                return;
            }

            FuseLocation.StartLocationUpdates(UpdateTimer);
        }

        /// <summary>
        /// Callers cannot await this; it returns at the first await.
        /// </summary>
        public static async void StartLocationUpdateWhenDisconnect()
        {
            // Nothing is done while the client already reports Connect.
            if (IsGpsEventStarted()) return;
            await StartLocationUpdateWhenEnableGps();
        }

        /// <summary>
        /// Thay đổi trạng thái GPS
        /// </summary>
        /// <param name="obj"></param>
        private void GpsStatusChanged(FuseLocationStatus obj)
        {
            // The first argument is always 0.
            GpsConnectionState?.Invoke(0, obj);
        }

        /// <summary>
        /// Update vị trí mới nhất
        /// </summary>
        /// <param name="fuseLocation"></param>
        /// <param name="location"></param>
        private void CurrentOnPositionChanged(IFuseLocation fuseLocation, Location location)
        {
            if (LastLocation == null)
            {
                // One Location instance is reused, so a reference to LastLocation stays the same
                // object across fixes.
                LastLocation = new Location();
            }
            LastLocation.Set(location);
            UpdateLocationChanged(LastLocation);
        }

        /// <summary>
        /// Trả về vị trí đã cache nếu còn mới, ngược lại lấy vị trí mới
        /// </summary>
        /// <returns></returns>
        public static async Task<Location> GetLastLocationByTime()
        {
            // Same freshness rule as StartLocationUpdateWhenEnableGps. A fetched result is
            // returned but not stored in LastLocation.
            if (Current.LastLocation != null && (DateTimeOffset.Now - Current.LastLocation.Timestamp).TotalMilliseconds < MaxTimeForStartService)
            {
                return Current.LastLocation;
            }

            var result = await FuseLocationService.GetLocationAsync();
            return result;
        }

        /// <summary>
        /// Error nhận vị trí
        /// </summary>
        /// <param name="fuseLocation"></param>
        /// <param name="status"></param>
        private void CurrentOnPositionError(IFuseLocation fuseLocation, FuseLocationError status)
        {
            Logger.Debug("CurrentOnPositionError =>>", status);
            // Every position error is reported as Disconnect.
            GpsConnectionState?.Invoke(0, FuseLocationStatus.Disconnect);
        }

        /// <summary>
        /// Action location change từ Gps đầu vào
        /// </summary>
        /// <param name="location"></param>
        private void UpdateLocationChanged(Location location)
        {
            // Every fix also reports Connect, which clears a Disconnect raised by an earlier
            // error.
            EnableLocationStatus();
            UpdateLocationChangedFromMb(location);
        }

        private void EnableLocationStatus()
        {
            GpsConnectionState?.Invoke(0, FuseLocationStatus.Connect);
        }
 
        private void UpdateLocationChangedFromMb(Location location)
        {
            // The position is stored before listeners run, so they can read it from SessionStore.
            SessionStore.CurrentLocation = new Position(location.Latitude, location.Longitude);
            OnLocationChanged?.Invoke(SessionStore.CurrentLocation);
        }

        /// <summary>
        /// Gps connection state đang có giá trị
        /// </summary>
        /// <returns></returns>
        private static bool IsGpsEventStarted()
        {
            return FuseLocation.ClientStatus == FuseLocationStatus.Connect;
        }
        #endregion

        /// <summary>
        /// Cài đặt thread an toàn nhất
        /// </summary>
        private static readonly Lazy<LocationUpdateChanged> Lazy =
            new Lazy<LocationUpdateChanged>(() => new LocationUpdateChanged(), System.Threading.LazyThreadSafetyMode.PublicationOnly);
    }
}
