// Stand-in for Xamarin.Essentials (not served here): only the members this project calls, written from its callers.
using System;
using System.Globalization;
using System.Threading.Tasks;

namespace Xamarin.Essentials
{
    public enum DistanceUnits
    {
        Kilometers
    }

    public class Location
    {
        private const double EarthRadiusKm = 6371.0;

        public Location()
        {
        }

        public Location(double latitude, double longitude)
        {
            Latitude = latitude;
            Longitude = longitude;
            Timestamp = DateTimeOffset.UtcNow;
        }

        public double Latitude { get; set; }

        public double Longitude { get; set; }

        public DateTimeOffset Timestamp { get; set; }

        public double? Accuracy { get; set; }

        public double? Altitude { get; set; }

        public double? Course { get; set; }

        public double? Speed { get; set; }

        /// <summary>Great-circle (haversine) distance.</summary>
        public static double CalculateDistance(double latitudeStart, double longitudeStart, double latitudeEnd, double longitudeEnd, DistanceUnits units)
        {
            // units is never read, so the result is always in kilometres; Xamarin.Essentials also
            // offers Miles and converts to them.
            var dLat = ToRadians(latitudeEnd - latitudeStart);
            var dLng = ToRadians(longitudeEnd - longitudeStart);
            var a = Math.Sin(dLat / 2) * Math.Sin(dLat / 2)
                    + Math.Cos(ToRadians(latitudeStart)) * Math.Cos(ToRadians(latitudeEnd)) * Math.Sin(dLng / 2) * Math.Sin(dLng / 2);
            return EarthRadiusKm * 2 * Math.Atan2(Math.Sqrt(a), Math.Sqrt(1 - a));
        }

        private static double ToRadians(double degrees) => degrees * Math.PI / 180.0;

        public override string ToString() =>
            string.Format(CultureInfo.InvariantCulture, "Latitude: {0}, Longitude: {1}", Latitude, Longitude);
    }

    /// <summary>
    /// No location permission is checked here, whereas Xamarin.Essentials throws
    /// PermissionException when it is not granted.
    /// </summary>
    public static class Geolocation
    {
        /// <summary>The fix the device state holds (null when it has none or the location service is off).</summary>
        public static Task<Location> GetLastKnownLocationAsync() =>
            Task.FromResult(DeviceState.LocationServiceEnabled ? DeviceState.Location : null);
    }

    public enum NavigationMode
    {
        Driving
    }

    public class MapLaunchOptions
    {
        public string Name { get; set; }

        public NavigationMode NavigationMode { get; set; }
    }

    /// <summary>Opening the map app is recorded in DeviceState.OpenedUris as a geo: URI.</summary>
    public static class Map
    {
        public static Task OpenAsync(Location location, MapLaunchOptions options)
        {
            var uri = string.Format(CultureInfo.InvariantCulture, "geo:{0},{1}?q={2}", location.Latitude, location.Longitude,
                Uri.EscapeDataString(options?.Name ?? string.Empty));
            DeviceState.Record(DeviceState.OpenedUris, uri);
            return Task.CompletedTask;
        }
    }
}
