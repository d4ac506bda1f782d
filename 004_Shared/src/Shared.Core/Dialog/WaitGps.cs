/*
 * Shows a waiting box and polls a check supplied by the caller on a countdown timer, reporting
 * success or timeout through a single callback.
 */
using System;
using Shared.Core.Constant;
using Shared.Core.Log;
using Shared.Core.Resources;
using Shared.Core.Utilities;

namespace Shared.Core.Dialog
{
    public class WaitGps
    {
        /// <summary>
        /// These are the total length and the tick interval passed to CountDownTimer.
        /// </summary>
        private const int MaxWaitingGpsTime = 10000;
        private const int RepeatGpsTimeout = 2000;

        /// <summary>
        /// This is async void, so the caller cannot await it; the result arrives only through
        /// action.
        /// </summary>
        public async void Start(Action<bool> action, Func<bool> func)
        {
            var dialog = new WaitDialog();
            await dialog.ShowRectangle(Strings.SWaitingConnectedGps);

            CountDownTimer timer = new CountDownTimer(MaxWaitingGpsTime, RepeatGpsTimeout);
            timer.StartImmediate();
            timer.OnTick += async l =>
            {
                // A missing func, or one that returns true, means keep waiting; the first false
                // stops the timer, closes the box and reports true.
                if (func == null || func.Invoke())
                {
                    return;
                }

                timer.Cancel();
                await WaitDialog.Dismiss();
                action?.Invoke(true);
            };
            // Runs when the countdown ends without an early stop: the box closes, a short toast is
            // shown and action receives false.
            timer.OnFinish += async () =>
            {
                Logger.WriteFile("WaitFusedLocationDialog onFinish---------------------");
                await WaitDialog.Dismiss();
                Toast.Show(Strings.SGpsNetworkNotGetLocation, ToastDuration.Short);
                action?.Invoke(false);
            };
        }
    }
}
