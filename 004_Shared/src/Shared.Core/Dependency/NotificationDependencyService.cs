using System;
using System.Threading.Tasks;

namespace Shared.Core.Dependency
{
    /// <summary>
    /// Notification permission of the app.
    /// </summary>
    public class NotificationDependencyService
    {
        private const string PostNotifications = "android.permission.POST_NOTIFICATIONS";

        private static readonly Lazy<NotificationDependencyService> Singleton =
            new Lazy<NotificationDependencyService>(() => new NotificationDependencyService());

        public static NotificationDependencyService Current => Singleton.Value;

        /// <summary>
        /// Asks the user to allow notifications through the platform permission service.
        /// </summary>
        public async Task RequestUserNotificationPermissionAsync()
        {
            var permission = NativePermissionService.Current;
            if (permission != null)
            {
                await permission.RequestAsync(PostNotifications);
            }
        }
    }
}
