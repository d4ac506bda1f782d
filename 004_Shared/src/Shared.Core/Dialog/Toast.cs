/*
 * Logs the message, then posts the show or hide call to the main thread through the platform
 * IToast from DependencyService; both methods return before the toast changes.
 */
using Xamarin.Forms;
using Shared.Core.Dependency;
using Shared.Core.Constant;
using Shared.Core.Log;
using Xamarin.Essentials;

namespace Shared.Core.Dialog
{
    public static class Toast
    {
        public static void Show(string msg, ToastDuration duration = ToastDuration.Short)
        {
            Logger.Debug("Toast show Msg = " + msg);

            MainThread.BeginInvokeOnMainThread(() => { DependencyService.Get<IToast>().Show(msg, duration); });
        }

        public static void Dismiss()
        {
            MainThread.BeginInvokeOnMainThread(() => { DependencyService.Get<IToast>().Hide(); });
        }
    }
}
