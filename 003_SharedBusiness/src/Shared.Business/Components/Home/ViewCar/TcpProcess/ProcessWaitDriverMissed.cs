/*
 * Resends DriverMissedMessage1254 without waiting, on each tick of a CountDownTimer built with
 * 25000 and 5000 ms (5000 * 5). When the timer finishes, it calls RetryBooking(false, false) on
 * ViewCarTcpProcess. ProcessCommandInfo sends the same message but has no finish action.
 */
using Shared.Connect.Tcp.Writer;
using Shared.Core.Utilities;

namespace Shared.Business.Components.Home.ViewCar.TcpProcess
{
    public class ProcessWaitDriverMissed : CountDownTimer
    {
        private const int TimeoutRetrySent = 5000;
        private const int TimeRetry = TimeoutRetrySent * 5;

        public ProcessWaitDriverMissed(ViewCarTcpProcess process) : base(TimeRetry, TimeoutRetrySent)
        {
            // A single message instance is shared by all ticks.
            DriverMissedMessage1254 baMessage = new DriverMissedMessage1254();
            OnTick += l => { process.SendMessageNoWait(baMessage); };
            OnFinish += () => { process.RetryBooking(false, false);};
        }
    }
}
