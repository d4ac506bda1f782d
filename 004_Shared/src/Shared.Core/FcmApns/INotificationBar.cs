namespace Shared.Core.FcmApns
{
    /// <summary>
    /// The platform's notification bar, where the app's own notification shows (registered with the DependencyService).
    /// </summary>
    public interface INotificationBar
    {
        /// <summary>Shows the app's notification, in place of the one shown before.</summary>
        void Show(string title, string message);

        /// <summary>Removes the app's notification.</summary>
        void Remove();
    }
}
