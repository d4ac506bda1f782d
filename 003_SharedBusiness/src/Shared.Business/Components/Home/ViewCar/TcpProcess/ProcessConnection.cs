/*
 * Opens the TCP connection through the WorkerThreadTcp singleton and retries on each tick of a
 * CountDownTimer built with 60000 and 10000 ms (10000 * 6). Each attempt first tears down any
 * running worker, then calls Connect. The first success cancels the timer and reports
 * TcpConnectSuccess to ViewCarTcpProcess. The timer's finish event is wired to TcpConnectFail.
 */
using System;
using System.Threading.Tasks;
using Shared.Connect;
using Shared.Connect.Tcp;
using Shared.Core.Log;
using Shared.Core.Utilities;

namespace Shared.Business.Components.Home.ViewCar.TcpProcess
{
    public class ProcessConnection : CountDownTimer
    {
        private readonly ViewCarTcpProcess _process;
        private const int TimeoutRetrySent = 10000;
        private const int TimeRetry = TimeoutRetrySent * 6;

        public ProcessConnection(ViewCarTcpProcess process) : base(TimeRetry, TimeoutRetrySent)
        {
            _process = process;
            // Subscribed once here, so TcpConnectFail fires when the timer finishes without having
            // been cancelled by a successful Connect.
            OnFinish += process.TcpConnectFail;
        }

        /// <summary>
        /// async void: the tick returns to the timer at the first await, and failures inside the
        /// try are only logged to file.
        /// </summary>
        public override async void OnTickOverride(long millis)
        {
            Logger.Debug("onStart", $"IPConfig.TCP_IP: {NetStore.Current.IpAddress}; IPConfig.TCP_PORT = {NetStore.Current.Port}");
            try
            {
                var state = WorkerThreadTcp.Instance.GetThreadState();
                // Either the IsRunning flag or a Running thread state counts as a live worker,
                // which is killed before reconnecting; the 200 ms delay separates the shutdown
                // from the new Connect call.
                if (WorkerThreadTcp.Instance.IsRunning || state == System.Threading.ThreadState.Running)
                {
                    WorkerThreadTcp.Instance.KillConnection(true);
                    await Task.Delay(200);
                }

                var rs = WorkerThreadTcp.Instance.Connect();
                if (rs)
                {
                    // Cancel comes before TcpConnectSuccess, so the timer is stopped before the
                    // success handling runs.
                    Cancel();
                    _process.TcpConnectSuccess();
                }
            }
            catch (Exception e)
            {
                Logger.WriteFile("Lỗi khi không start được thread ở MainActivity", e);
            }
        }
    }
}
