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

    /// <summary>Each permission stands for the Android permissions it needs; checks and requests go to the phone
    /// (DeviceState): a request the user has not answered shows the system dialog, and the answer is kept.</summary>
    public static class Permissions
    {
        public static Task<PermissionStatus> CheckStatusAsync<TPermission>() where TPermission : BasePermission, new() =>
            Task.FromResult(DeviceState.StatusOf(new TPermission().Android));

        public static Task<PermissionStatus> RequestAsync<TPermission>() where TPermission : BasePermission, new() =>
            DeviceState.RequestPermissionsAsync(new TPermission().Android);

        public static bool ShouldShowRationale<TPermission>() where TPermission : BasePermission, new() => false;

        public abstract class BasePermission
        {
            internal abstract string[] Android { get; }
        }

        public abstract class BasePlatformPermission : BasePermission
        {
        }

        public class Camera : BasePlatformPermission
        {
            internal override string[] Android => new[] { "android.permission.CAMERA" };
        }

        public class ContactsRead : BasePlatformPermission
        {
            internal override string[] Android => new[] { "android.permission.READ_CONTACTS" };
        }

        public class LocationAlways : BasePlatformPermission
        {
            internal override string[] Android => new[] { "android.permission.ACCESS_FINE_LOCATION", "android.permission.ACCESS_BACKGROUND_LOCATION" };
        }

        public class LocationWhenInUse : BasePlatformPermission
        {
            internal override string[] Android => new[] { "android.permission.ACCESS_FINE_LOCATION" };
        }

        public class Photos : BasePlatformPermission
        {
            internal override string[] Android => new[] { "android.permission.READ_MEDIA_IMAGES" };
        }

        public class StorageRead : BasePlatformPermission
        {
            internal override string[] Android => new[] { "android.permission.READ_EXTERNAL_STORAGE" };
        }

        public class StorageWrite : BasePlatformPermission
        {
            internal override string[] Android => new[] { "android.permission.WRITE_EXTERNAL_STORAGE" };
        }
    }
}
