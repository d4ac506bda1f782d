/*
 * Implemented per platform; callers check synchronously, or request either with a callback or as a
 * task.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Xamarin.Essentials;

namespace Shared.Core.Dependency
{
    /// <summary>
    /// Platform permission checks and requests by permission name.
    /// </summary>
    public interface INativePermission
    {
        bool CheckStatus(string permission);

        bool CheckStatus(IReadOnlyCollection<string> permissions);

        void Request(string[] permissions, Action<PermissionState> callback, int requestAppSetting);

        /// <summary>
        /// The task form returns the Essentials PermissionStatus rather than a PermissionState.
        /// </summary>
        Task<PermissionStatus> RequestAsync(string permission);
    }
}
