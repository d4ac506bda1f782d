using System.Globalization;
using Shared.Core.Utilities;

namespace Shared.Core.Extender
{
    public static class DoubleExtender
    {
        public static float Float(this double value)
        {
            return (float)value;
        }

        /// <summary>
        /// A distance in km with at most one decimal: 1.25 -> "1.3", 2 -> "2".
        /// </summary>
        public static string FormatDistanceV2(this float km)
        {
            return FormatDistanceV2((double)km);
        }

        public static string FormatDistanceV2(this double km)
        {
            return km.ToString("0.#", CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// True when the coordinates were never set (a zero latitude or longitude).
        /// </summary>
        public static bool IsOrigin(this float lat, float lng)
        {
            return Utils.IsOrigin(lat, lng);
        }
    }
}
