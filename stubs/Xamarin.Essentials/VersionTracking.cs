// Stand-in for Xamarin.Essentials (not served here): only the members this project calls, written from its callers.
using System;
using System.Linq;

namespace Xamarin.Essentials
{
    /// <summary>Remembers the builds that have run in a preference store of its own, so the first launch answers outlive restarts.</summary>
    public static class VersionTracking
    {
        private const string StoreName = "xamarin.essentials.versiontracking";
        private const string BuildsKey = "builds";
        private static bool? _firstEver;
        private static bool? _firstForBuild;

        public static bool IsFirstLaunchEver
        {
            get { Track(); return _firstEver.Value; }
        }

        public static bool IsFirstLaunchForCurrentBuild
        {
            get { Track(); return _firstForBuild.Value; }
        }

        public static string CurrentVersion => DeviceState.AppVersion;

        public static string CurrentBuild => DeviceState.AppBuild;

        private static void Track()
        {
            if (_firstEver.HasValue) return;
            var seen = Preferences.Get(BuildsKey, string.Empty, StoreName);
            var builds = seen.Split(new[] { '|' }, StringSplitOptions.RemoveEmptyEntries);
            _firstEver = builds.Length == 0;
            _firstForBuild = !builds.Contains(CurrentBuild);
            if (_firstForBuild.Value)
            {
                Preferences.Set(BuildsKey, string.Join("|", builds.Concat(new[] { CurrentBuild })), StoreName);
            }
        }
    }
}
