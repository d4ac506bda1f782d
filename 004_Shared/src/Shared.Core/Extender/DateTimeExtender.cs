using System;

namespace Shared.Core.Extender
{
    /// <summary>
    /// Unix times of the app (seconds and milliseconds since 1970 UTC) and the server's clock, which runs
    /// CoreStore.DeltaTime seconds ahead of the device.
    /// </summary>
    public static class DateTimeExtender
    {
        public static long CurrentSeconds(this DateTime dateTime)
        {
            return CurrentSeconds(new DateTimeOffset(dateTime));
        }

        public static long CurrentSeconds(this DateTimeOffset dateTime)
        {
            return dateTime.ToUnixTimeSeconds();
        }

        public static long CurrentMillis(this DateTime dateTime)
        {
            return CurrentMillis(new DateTimeOffset(dateTime));
        }

        public static long CurrentMillis(this DateTimeOffset dateTime)
        {
            return dateTime.ToUnixTimeMilliseconds();
        }

        /// <summary>
        /// The local date and time of a unix time in seconds.
        /// </summary>
        public static DateTime Second2DateTime(this long seconds)
        {
            return DateTimeOffset.FromUnixTimeSeconds(seconds).LocalDateTime;
        }

        public static long ServerCurrentSeconds(this DateTime dateTime)
        {
            return ServerCurrentSeconds(CurrentSeconds(dateTime));
        }

        public static long ServerCurrentSeconds(this DateTimeOffset dateTime)
        {
            return ServerCurrentSeconds(CurrentSeconds(dateTime));
        }

        /// <summary>
        /// Device seconds to server seconds.
        /// </summary>
        public static long ServerCurrentSeconds(this long seconds)
        {
            return seconds + CoreStore.Current.DeltaTime;
        }

        /// <summary>
        /// Server seconds to device seconds.
        /// </summary>
        public static long ClientCurrentSeconds(this long serverSeconds)
        {
            return serverSeconds - CoreStore.Current.DeltaTime;
        }

        public static DateTime ClientCurrentDate(long serverSeconds)
        {
            return Second2DateTime(ClientCurrentSeconds(serverSeconds));
        }

        public static bool IsDefault(this DateTime dateTime)
        {
            return dateTime == default;
        }
    }
}
