/*
 * Computes the great-circle distance in metres between two latitude/longitude points on a sphere
 * of mean Earth radius.
 */
using System;

namespace Shared.Business.Utilities
{
    public static class SphericalUtil
    {
        private const double EarthRadius = 6371009;

        /// <summary>
        /// Great-circle distance in metres between two points (haversine).
        /// </summary>
        public static double ComputeDistanceBetween(double lat1, double lng1, double lat2, double lng2)
        {
            var phi1 = ToRadians(lat1);
            var phi2 = ToRadians(lat2);
            var dPhi = phi2 - phi1;
            var dLambda = ToRadians(lng2 - lng1);
            var h = Math.Sin(dPhi / 2) * Math.Sin(dPhi / 2)
                    + Math.Cos(phi1) * Math.Cos(phi2) * Math.Sin(dLambda / 2) * Math.Sin(dLambda / 2);
            // Clamping at 1 keeps rounding from pushing Asin out of its domain, which would give
            // NaN for near-antipodal points.
            return 2 * EarthRadius * Math.Asin(Math.Min(1, Math.Sqrt(h)));
        }

        private static double ToRadians(double degrees)
        {
            return degrees * Math.PI / 180;
        }
    }
}
