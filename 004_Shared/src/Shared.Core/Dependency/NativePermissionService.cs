/*
 * Static facade that forwards permission checks and requests to the platform INativePermission,
 * resolved lazily through DependencyService. Callers can check one or several permission names
 * synchronously. They can also request several permissions with a PermissionState callback, or
 * await one request that returns a Xamarin.Essentials PermissionStatus.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

using Xamarin.Essentials;

using Shared.Core.Log;

namespace Shared.Core.Dependency
{

    /// <summary>
    /// Common Native Permission Service
    /// </summary>
    public static class NativePermissionService
    {

        /// <summary>
        /// INativePermission Singleton
        /// </summary>
        public static INativePermission Current
        {
            get => Singleton.Value;
        }


        /// <summary>
        /// CheckStatus
        /// </summary>
        public static bool CheckStatus(string s)
        {
            return Current.CheckStatus(s);
        }

        /// <summary>
        /// CheckStatus
        /// </summary>
        public static bool CheckStatus(IReadOnlyCollection<string> permissions)
        {
            return Current.CheckStatus(permissions);
        }

        /// <summary>
        /// Request
        /// </summary>
        public static void Request(string[] permissions, Action<PermissionState> callback, int requestAppSetting = 2)
        {
            // requestAppSetting defaults to 2 and is passed through unchanged; only the platform
            // implementation interprets it.
            Current.Request(permissions, callback, requestAppSetting);
        }

        /// <summary>
        /// Request
        /// </summary>
        public static Task<PermissionStatus> RequestAsync(string permission)
        {
            return Current.RequestAsync(permission);
        }

        /// <summary>
        /// Resolved on the first access to Current; a lookup that throws is not cached, so the next
        /// access retries it.
        /// </summary>
        private static readonly Lazy<INativePermission> Singleton = new Lazy<INativePermission>(() => Xamarin.Forms.DependencyService.Get<INativePermission>(),
            System.Threading.LazyThreadSafetyMode.PublicationOnly);

    }
}
