/*
 * Map geometry on latitude and longitude in degrees: a near-equality test on a square box, a
 * point-in-polygon test and an encoded-polyline decoder. The Position overloads only unpack
 * coordinates into the double version, and PolylineDecode calls NextValue once per coordinate to
 * read each delta.
 */
using System;
using System.Collections.Generic;
using Xamarin.Forms.GoogleMaps;

namespace Shared.Business.Utilities
{
    public static class MapUtils
    {
        /// <summary>
        /// Two points closer than this (in degrees, on latitude and on longitude) are one place.
        /// </summary>
        private const double DefaultDistance = 0.0002;

        /// <summary>
        /// True when the two points lie within <paramref name="distance"/> degrees of each other.
        /// </summary>
        public static bool IsBetweenLatLng(double lat1, double lng1, double lat2, double lng2, double distance = DefaultDistance)
        {
            // A square box, not a circle: with the default, points 0.0001 apart on both axes
            // match, while points 0.0003 apart on either axis do not.
            return Math.Abs(lat1 - lat2) <= distance && Math.Abs(lng1 - lng2) <= distance;
        }

        public static bool IsBetweenLatLng(double lat, double lng, Position position, double distance = DefaultDistance)
        {
            return IsBetweenLatLng(lat, lng, position.Latitude, position.Longitude, distance);
        }

        public static bool IsBetweenLatLng(this Position first, Position second, double distance = DefaultDistance)
        {
            return IsBetweenLatLng(first.Latitude, first.Longitude, second.Latitude, second.Longitude, distance);
        }

        /// <summary>
        /// Whether the point is inside the polygon (ray casting).
        /// </summary>
        public static bool IsPointExistsPolygon(double lat, double lng, IList<Position> polygon)
        {
            if (polygon == null || polygon.Count < 3)
            {
                return false;
            }

            var inside = false;
            // j trails i and starts at the last vertex, so the final edge closes the ring back to
            // the first point.
            for (int i = 0, j = polygon.Count - 1; i < polygon.Count; j = i++)
            {
                var pi = polygon[i];
                var pj = polygon[j];
                // Only edges that straddle the point's longitude count, which also keeps the
                // longitude difference in the division from being zero; each such edge crossed
                // north of the point flips the state, so an odd count means inside.
                if ((pi.Longitude > lng) != (pj.Longitude > lng)
                    && lat < (pj.Latitude - pi.Latitude) * (lng - pi.Longitude) / (pj.Longitude - pi.Longitude) + pi.Latitude)
                {
                    inside = !inside;
                }
            }

            return inside;
        }

        /// <summary>
        /// Decodes an encoded polyline (5 decimal places) into its points.
        /// </summary>
        public static IEnumerable<Position> PolylineDecode(string encoded)
        {
            var points = new List<Position>();
            if (string.IsNullOrEmpty(encoded))
            {
                return points;
            }

            var index = 0;
            var lat = 0;
            var lng = 0;
            while (index < encoded.Length)
            {
                lat += NextValue(encoded, ref index);
                // A trailing latitude with no longitude is dropped rather than paired with a stale
                // value.
                if (index >= encoded.Length)
                {
                    break;
                }

                lng += NextValue(encoded, ref index);
                // Values are stored times 1E5, so an accumulated 3850000 becomes 38.5.
                points.Add(new Position(lat / 1E5, lng / 1E5));
            }

            return points;
        }

        private static int NextValue(string encoded, ref int index)
        {
            var result = 0;
            var shift = 0;
            int b;
            do
            {
                b = encoded[index++] - 63;
                result |= (b & 0x1f) << shift;
                shift += 5;
            } while (b >= 0x20 && index < encoded.Length);

            // Each character minus 63 carries 5 data bits, low chunk first, with 0x20 meaning more
            // follow; the low bit of the result is the sign, e.g. 4 decodes to 2 and 3 to -2.
            return (result & 1) != 0 ? ~(result >> 1) : result >> 1;
        }
    }
}
