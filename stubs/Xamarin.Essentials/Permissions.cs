// Stand-in for Xamarin.Essentials (not served here): only the members this project calls, written from its callers.
using System;
using System.Threading.Tasks;

namespace Xamarin.Essentials
{
    public enum PermissionStatus
    {
        Unknown,
        Denied,
        Granted
    }

    /// <summary>Checks read DeviceState.Permissions; a request takes the user's answer from DeviceState.PermissionAnswers and keeps it as the new status.</summary>
    public static class Permissions
    {
        public static Task<PermissionStatus> CheckStatusAsync<TPermission>() where TPermission : BasePermission, new()
        {
            lock (DeviceState.Permissions)
            {
                return Task.FromResult(DeviceState.Permissions.TryGetValue(typeof(TPermission), out var status)
                    ? status
                    : DeviceState.PermissionUnknownStatus);
            }
        }

        public static Task<PermissionStatus> RequestAsync<TPermission>() where TPermission : BasePermission, new()
        {
            lock (DeviceState.Permissions)
            {
                var answer = DeviceState.PermissionAnswers.TryGetValue(typeof(TPermission), out var given)
                    ? given
                    : DeviceState.PermissionDefaultAnswer;
                DeviceState.Permissions[typeof(TPermission)] = answer;
                return Task.FromResult(answer);
            }
        }

        public static bool ShouldShowRationale<TPermission>() where TPermission : BasePermission, new() => false;

        public abstract class BasePermission
        {
        }

        public abstract class BasePlatformPermission : BasePermission
        {
        }

        public class Camera : BasePlatformPermission
        {
        }

        public class ContactsRead : BasePlatformPermission
        {
        }

        public class LocationAlways : BasePlatformPermission
        {
        }

        public class LocationWhenInUse : BasePlatformPermission
        {
        }

        public class Photos : BasePlatformPermission
        {
        }

        public class StorageRead : BasePlatformPermission
        {
        }

        public class StorageWrite : BasePlatformPermission
        {
        }
    }
}
