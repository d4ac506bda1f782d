/*
 * Treats only full internet access as connected; Local, ConstrainedInternet, None and Unknown all
 * give false.
 */
using Xamarin.Essentials;

namespace Shared.Core.Extender
{
    public static class NetworkExtender
    {
        public static bool IsConnected(this NetworkAccess access)
        {
            return access == NetworkAccess.Internet;
        }
    }
}
