using System;
using Shared.Core.Log;
using Xamarin.Forms;

namespace Shared.Core.FcmApns
{
    /// <summary>
    /// Push messages and local notifications: the platform passes each push it receives to Receive, which keeps
    /// it in CoreStore (for a page that starts later) and raises NotificationReceived.
    /// </summary>
    public class NotificationManager
    {
        private static readonly Lazy<NotificationManager> Singleton =
            new Lazy<NotificationManager>(() => new NotificationManager());

        public static NotificationManager Current => Singleton.Value;

        public event EventHandler NotificationReceived;

        public void Receive(NotificationEventArgs args)
        {
            CoreStore.Current.NotificationEventArgs = args;
            NotificationReceived?.Invoke(this, args);
        }

        /// <summary>
        /// Shows a notification in the notification bar.
        /// </summary>
        public static void AddNotification(string title, string message)
        {
            Logger.WriteFile(nameof(AddNotification), $"{title}: {message}");
            DependencyService.Get<INotificationBar>()?.Show(title, message);
        }

        /// <summary>
        /// Removes the app's notification from the notification bar.
        /// </summary>
        public static void RemoveNotification()
        {
            Logger.WriteFile(nameof(RemoveNotification));
            DependencyService.Get<INotificationBar>()?.Remove();
        }
    }
}
