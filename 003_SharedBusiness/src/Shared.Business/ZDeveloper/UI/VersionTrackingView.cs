using System.Collections.Generic;
using Xamarin.Essentials;

namespace Shared.Business.ZDeveloper.UI
{
    /// <summary>
    /// Developer page: the app's version and build, and whether this is a first launch.
    /// </summary>
    public class VersionTrackingView : ZRealDataDetail
    {
        public VersionTrackingView() : base("Lịch sử build ứng dụng", new Dictionary<string, object>
        {
            { nameof(VersionTracking.CurrentVersion), VersionTracking.CurrentVersion },
            { nameof(VersionTracking.CurrentBuild), VersionTracking.CurrentBuild },
            { nameof(VersionTracking.IsFirstLaunchEver), VersionTracking.IsFirstLaunchEver },
            { nameof(VersionTracking.IsFirstLaunchForCurrentBuild), VersionTracking.IsFirstLaunchForCurrentBuild }
        })
        {
        }
    }
}
