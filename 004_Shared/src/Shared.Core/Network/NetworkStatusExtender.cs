/*
 * Extension helpers that test a NetworkStatus value and map Xamarin.Essentials NetworkAccess onto
 * it.
 */
namespace Shared.Core.Network
{
    using Xamarin.Essentials;

    public static class NetworkStatusExtender
    {
        /// <summary>
        /// Connected -> Extension
        /// </summary>
        public static bool Connected(this NetworkStatus status)
        {
            return status == NetworkStatus.Connected;
        }

        /// <summary>
        /// Disconnected -> Extension
        /// </summary>
        public static bool Disconnected(this NetworkStatus status)
        {
            return status == NetworkStatus.Disconnected;
        }

        public static NetworkStatus Convert(this NetworkAccess status)
        {
            // Only Internet counts as Connected; ConstrainedInternet, Local, None and Unknown all
            // become Disconnected, so limited access is reported as offline.
            return status == NetworkAccess.Internet ? NetworkStatus.Connected : NetworkStatus.Disconnected;
        }
    }
}
