namespace Shared.Business.Components.Home.Main {
    public static partial class BookingUtils {
        /// <summary>
        /// Distance in metres (whole number) as the km text of FormatDistance(double).
        /// </summary>
        public static string FormatDistance(this int distance) {
            // Widens to double. For example, 2500 is formatted as 2.5 km.
            return FormatDistance((double)distance);
        }
    }
}
