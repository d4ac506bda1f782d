// Stand-in for Xamarin.Essentials (not served here): only the members this project calls, written from its callers.
using System;

namespace Xamarin.Essentials
{
    public static class AppInfo
    {
        public static string PackageName => DeviceState.PackageName;

        public static string Name => DeviceState.AppName;

        /// <summary>
        /// A malformed version string throws here; Xamarin.Essentials gives 0.0 instead.
        /// </summary>
        public static Version Version => Version.Parse(DeviceState.AppVersion);
    }
}
