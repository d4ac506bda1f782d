// Stand-in for Xamarin.Essentials (not served here): only the members this project calls, written from its callers.
using System;

namespace Xamarin.Essentials
{
    /// <summary>
    /// Unlike Xamarin.Essentials, where the default value is Unknown, the default here is None.
    /// </summary>
    public enum NetworkAccess
    {
        None,
        Internet
    }

    public class ConnectivityChangedEventArgs : EventArgs
    {
        public ConnectivityChangedEventArgs(NetworkAccess access)
        {
            NetworkAccess = access;
        }

        public NetworkAccess NetworkAccess { get; }
    }

    /// <summary>Answers from DeviceState.NetworkAccess; setting that raises ConnectivityChanged.</summary>
    public static class Connectivity
    {
        public static NetworkAccess NetworkAccess => DeviceState.NetworkAccess;

        public static event EventHandler<ConnectivityChangedEventArgs> ConnectivityChanged;

        internal static void RaiseChanged(NetworkAccess access)
        {
            ConnectivityChanged?.Invoke(null, new ConnectivityChangedEventArgs(access));
        }
    }
}
