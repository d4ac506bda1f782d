// Stand-in for Xamarin.Essentials (not served here): only the members this project calls, written from its callers.
using System;
using System.Linq;

namespace Xamarin.Essentials
{
    /// <summary>Remembers the builds that have run in a preference store of its own, so the first launch answers outlive
    /// restarts; it looks once per process and data folder (a host that points the app at another folder gets that folder's answers).</summary>
    public static class VersionTracking
    {
        private const string StoreName = "xamarin.essentials.versiontracking";
        private const string BuildsKey = "builds";
        private static readonly object Gate = new object();
        private static string _trackedIn;
        private static bool _firstEver;
        private static bool _firstForBuild;

        public static bool IsFirstLaunchEver
        {
            get { Track(); return _firstEver; }
        }

        public static bool IsFirstLaunchForCurrentBuild
        {
            get { Track(); return _firstForBuild; }
        }

        public static string CurrentVersion => DeviceState.AppVersion;

        public static string CurrentBuild => DeviceState.AppBuild;

        private static void Track()
        {
            lock (Gate)
            {
                var folder = FileSystem.AppDataDirectory;
                if (_trackedIn == folder) return;
                var seen = Preferences.Get(BuildsKey, string.Empty, StoreName);
                var builds = seen.Split(new[] { '|' }, StringSplitOptions.RemoveEmptyEntries);
                _firstEver = builds.Length == 0;
                _firstForBuild = !builds.Contains(CurrentBuild);
                if (_firstForBuild)
                {
                    Preferences.Set(BuildsKey, string.Join("|", builds.Concat(new[] { CurrentBuild })), StoreName);
                }
                _trackedIn = folder;
            }
        }
    }
}
