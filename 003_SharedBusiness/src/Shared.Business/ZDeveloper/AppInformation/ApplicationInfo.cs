/*
 * Builds a developer detail page listing the app's name, package name and version as key/value
 * rows; a missing version shows as a null value.
 */
using System.Collections.Generic;
using Xamarin.Essentials;

namespace Shared.Business.ZDeveloper.AppInformation
{
    /// <summary>
    /// Developer page: the app's name, package and version.
    /// </summary>
    public class ApplicationInfo : ZRealDataDetail
    {
        public ApplicationInfo() : base("Thông tin ứng dụng", new Dictionary<string, object>
        {
            { nameof(AppInfo.Name), AppInfo.Name },
            { nameof(AppInfo.PackageName), AppInfo.PackageName },
            { nameof(AppInfo.Version), AppInfo.Version?.ToString() }
        })
        {
        }
    }
}
