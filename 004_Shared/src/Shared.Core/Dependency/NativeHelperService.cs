/*
 * Static facade over the platform INativeHelper, which is resolved lazily through
 * DependencyService and reused by every member. Most members forward straight to that instance.
 * GetAppPermissionMockLocation also filters the platform's app list against a caller-supplied map.
 * The two store helpers pass a package id to OpenAppStore.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using Shared.Core.Model;

namespace Shared.Core.Dependency
{

    /// <summary>
    /// Common Native Helper Service
    /// </summary>
    public static class NativeHelperService
    {

        /// <summary>
        /// INativeHelper Singleton
        /// </summary>
        public static INativeHelper Current
        {
            get
            {
                return NativeHelperSingleton.Value;
            }
        }


        /// <summary>
        /// Get List app allow mock
        /// </summary>
        public static List<ApplicationInformation> GetAppPermissionMockLocation(Dictionary<string, bool> mapAppsAllowMock)
        {
            // Returns null, not an empty list, when the map is empty or the platform reports no
            // apps, so callers must check for null.
            if (mapAppsAllowMock == null || mapAppsAllowMock.Count == 0)
            {
                return null;
            }

            var appsAllowMock = Current.GetAppPermissionMockLocation();
            if (appsAllowMock == null || appsAllowMock.Count == 0)
            {
                return null;
            }

            // Package names are upper-cased before lookup, so with the default comparer a key
            // "COM.EXAMPLE.APP" matches package "com.example.app", while a lower-case key never
            // matches.
            return appsAllowMock.Where(info => mapAppsAllowMock.ContainsKey(info.PackageName.ToUpper())).ToList();
        }

        /// <summary>
        /// Target SDK Version Device
        /// </summary>
        public static int TargetSdkVersion
        {
            get { return Current.TargetSdkVersion; }
        }

        /// <summary>
        /// Build SDK Version Device
        /// </summary>
        public static int BuildSdkVersion
        {
            get { return Current.BuildSdkVersion; }
        }

        /// <summary>
        /// Stop
        /// </summary>
        public static void StopApp()
        {
            Current.FinishActivity();
        }

        /// <summary>
        /// Restart
        /// </summary>
        public static void RestartApp()
        {
            Current.RestartActivity();
        }

        public static void NextToBackgroundApp()
        {
            Current.NextToBackgroundApp();
        }

        public static void OpenAppStore()
        {
            // Uses the application id from CoreStore.Current as the store target.
            Current.OpenAppStore(CoreStore.Current.ApplicationId);
        }

        public static void OpenAppChrome()
        {
            // Passes Chrome's package id to the same OpenAppStore call.
            Current.OpenAppStore("com.android.chrome");
        }

        /// <summary>
        /// PublicationOnly lets concurrent first callers each run the lookup, and all of them get
        /// the first stored result.
        /// </summary>
        private static readonly Lazy<INativeHelper> NativeHelperSingleton = new Lazy<INativeHelper>(() => Xamarin.Forms.DependencyService.Get<INativeHelper>(),
            System.Threading.LazyThreadSafetyMode.PublicationOnly);
    }
}
