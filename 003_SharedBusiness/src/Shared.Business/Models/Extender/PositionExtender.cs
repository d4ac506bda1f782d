/*
 * Extension helpers over Xamarin.Essentials Location and GoogleMaps Position that copy one
 * location into another, test for an unset coordinate and measure distance in meters.
 */
using Xamarin.Essentials;
using Xamarin.Forms.GoogleMaps;

namespace Shared.Business.Models.Extender
{
    public static class PositionExtender
    {
        /// <summary>
        /// Copies each listed Location value onto dst in place; a null src leaves dst unchanged.
        /// </summary>
        public static void Set(this Location dst, Location src)
        {
            if (src == null) return;
            dst.Timestamp = src.Timestamp;
            dst.Latitude = src.Latitude;
            dst.Longitude = src.Longitude;
            dst.Altitude = src.Altitude;
            dst.Accuracy = src.Accuracy;
            dst.Speed = src.Speed;
            dst.Course = src.Course;
        }

        /// <summary>
        /// True when either coordinate is exactly zero, not only when both are, so (0, 105.8)
        /// counts as origin.
        /// </summary>
        public static bool IsOrigin(this Position dst)
        {
            return dst.Latitude.Equals(0.0) || dst.Longitude.Equals(0.0);
        }

        /// <summary>
        /// Same test, except that a null location also counts as origin.
        /// </summary>
        public static bool IsOrigin(this Location dst)
        {
            return dst == null || dst.Latitude.Equals(0.0) || dst.Longitude.Equals(0.0);
        }

        /// <summary>
        /// Non-extension form of the Position check, giving the same result.
        /// </summary>
        public static bool Origin(Position dst)
        {
            return dst.Latitude.Equals(0.0) || dst.Longitude.Equals(0.0);
        }

        /// <summary>
        /// Distance between 2 points
        /// </summary>
        public static double CalculateDistance(this Position from, Position to)
        {
            // calculate is kilometers so we need to * 1000 is meters
            return Location.CalculateDistance(from.Latitude, from.Longitude, to.Latitude, to.Longitude, DistanceUnits.Kilometers) * 1000;
        }
    }
}
