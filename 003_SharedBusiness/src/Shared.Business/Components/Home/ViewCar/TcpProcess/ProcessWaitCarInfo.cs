/*
 * Waits for car information with a one-shot timeout on a System.Timers.Timer. Start stops any
 * pending wait and schedules a callback after the given milliseconds, and Cancel stops it. If the
 * network is up when the callback runs, it starts a ProcessClientCancel of type Network and stores
 * it on ViewCarTcpProcess. Otherwise it shows a timeout dialog, replaces the notification when the
 * app is stopped, and plays a ringtone.
 */
using Shared.Business.Components.General;
using Shared.Core;
using Shared.Core.Dependency;
using Shared.Core.Extender;
using Shared.Core.FcmApns;
using Shared.Core.Log;
using Shared.Core.Utilities;
using Timer = System.Timers.Timer;
using Shared.Business.Resources;
using Shared.Connect.Tcp.Writer;
using System;
namespace Shared.Business.Components.Home.ViewCar.TcpProcess
{
    public class ProcessWaitCarInfo
    {
        private readonly ViewCarTcpProcess _process;
        private readonly Timer _timeoutHandler;

        public ProcessWaitCarInfo(ViewCarTcpProcess process)
        {
            _process = process;
            // One timer serves the object's whole life and is reused by every Start.
            _timeoutHandler = new Timer();
        }

        public void Start(int timeout)
        {
            // Captured so the callback can log elapsed milliseconds, e.g. about 30000 for a 30000
            // ms timeout.
            DateTime startTime = DateTime.Now;
            Logger.Debug($"ProcessWaitCarInfo start: {startTime}");
            // Stops an earlier schedule before the new one is posted.
            _timeoutHandler.Stop();
            _timeoutHandler.PostDelayed(() =>
            {
                Logger.Debug($"ProcessWaitCarInfo setTimeout: " +
                             (DateTimeExtender.CurrentMillis(DateTime.Now) -
                              DateTimeExtender.CurrentMillis(startTime)));
                if (Utils.IsNetConnected())
                {
                    // StartImmediate's result is kept on ViewCarTcpProcess as its
                    // ProcessClientCancel.
                    _process.ProcessClientCancel =
                        new ProcessClientCancel(_process, new ClientCancelMessage1251(ClientCancelMessage1251.Type.Network)).StartImmediate();
                }
                else
                {
                    // The dialog's action opens a device settings screen through
                    // NativeHelperService.
                    _process.ViewCarDialog.ShowUnitDialog(Strings.ConnectedServerTimeOut, () =>
                    {
                        NativeHelperService.Current.OpenRoamingSetting(3);
                    });
                    // Only while the app is stopped is the old notification removed and a new one
                    // posted with the timeout text.
                    if (CoreStore.Current.IsStopped)
                    {
                        _process.RemoveNotification();
                        NotificationManager.AddNotification(Strings.BookCarinfoSubtitle, Strings.ConnectedServerTimeOut);
                    }

                    MediaManager.PlayRingtone(3);
                }
            }, timeout);
        }

        public void Cancel()
        {
            Logger.Debug("ProcessWaitCarInfo Cancel: ");
            _timeoutHandler?.Stop();
        }
    }
}
