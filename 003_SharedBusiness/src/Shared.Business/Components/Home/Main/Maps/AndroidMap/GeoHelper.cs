using System;
using Xamarin.Forms.GoogleMaps;

namespace Shared.Business.Components.Home.Main.Maps.AndroidMap
{
    /// <summary>
    /// Geometry for animating a vehicle marker: heading, rotation and position between two points
    /// </summary>
    public static class GeoHelper
    {
        /// <summary>
        /// Heading (degrees clockwise from north, -180..180) from the first point to the second
        /// </summary>
        public static double ComputeHeading(double fromLat, double fromLng, double toLat, double toLng)
        {
            var lat1 = ToRadians(fromLat);
            var lat2 = ToRadians(toLat);
            var dLng = ToRadians(toLng - fromLng);
            var heading = Math.Atan2(Math.Sin(dLng) * Math.Cos(lat2),
                Math.Cos(lat1) * Math.Sin(lat2) - Math.Sin(lat1) * Math.Cos(lat2) * Math.Cos(dLng));
            return Wrap(ToDegrees(heading));
        }

        /// <summary>
        /// The shortest turn (degrees, -180..180) from the current rotation to the heading
        /// </summary>
        public static double GetRotaion(double rotation, double heading)
        {
            return Wrap(heading - rotation);
        }

        /// <summary>
        /// The rotation at fraction (0..1) of the turn
        /// </summary>
        public static double ComputeRotation(double fraction, double start, double delta)
        {
            var rotation = (start + delta * fraction) % 360;
            return rotation < 0 ? rotation + 360 : rotation;
        }

        /// <summary>
        /// Eased progress (slow at both ends) at time t (0..1)
        /// </summary>
        public static double GetInterpolation(double t)
        {
            t = Math.Max(0, Math.Min(1, t));
            return (Math.Cos((t + 1) * Math.PI) / 2.0) + 0.5;
        }

        /// <summary>
        /// The point at fraction (0..1) of the way from the position to (toLat, toLng)
        /// </summary>
        public static Position Interpolate(double fraction, Position from, double toLat, double toLng)
        {
            var lat = (toLat - from.Latitude) * fraction + from.Latitude;
            var dLng = toLng - from.Longitude;
            if (Math.Abs(dLng) > 180)
            {
                dLng -= Math.Sign(dLng) * 360;
            }

            return new Position(lat, dLng * fraction + from.Longitude);
        }

        private static double Wrap(double degrees)
        {
            degrees %= 360;
            if (degrees > 180)
            {
                return degrees - 360;
            }

            return degrees < -180 ? degrees + 360 : degrees;
        }

        private static double ToRadians(double degrees)
        {
            return degrees * Math.PI / 180;
        }

        private static double ToDegrees(double radians)
        {
            return radians * 180 / Math.PI;
        }
    }
}
