/*
 * Sends a client-cancel message to the server again and again through a CountDownTimer. When the
 * timer runs out, it either cancels the booking on the client or shows an error toast, depending
 * on the car-info configuration. Each tick marks the object as waiting and passes the same
 * ClientCancelMessage1251 to ViewCarTcpProcess.SendMessage. Cancel stops the timer and clears the
 * waiting flag.
 */
using Shared.Connect.Tcp.Writer;
using Shared.Core.Utilities;
using Shared.Business.Resources;
using Shared.Business.Config;
using Shared.Core.Dialog;
using Shared.Core.Log;
using Shared.Core.Constant;

namespace Shared.Business.Components.Home.ViewCar.TcpProcess
{
    public class ProcessClientCancel : CountDownTimer
    {
        /// <summary>
        /// Interval in milliseconds, passed as the second base-constructor argument; TimeRetry is
        /// derived from it as 5000 * 6 = 30000.
        /// </summary>
        private const int TimeoutRetrySent = 5000;
        private const int TimeRetry = TimeoutRetrySent * 6;
        
        private readonly ViewCarTcpProcess _process;
        private readonly ClientCancelMessage1251 _cancelType;

        /// <summary>
        /// Set on each tick and cleared on finish or Cancel; in this class it is read only by the
        /// finish log line.
        /// </summary>
        private bool IsWait { get; set; }

        public ProcessClientCancel(ViewCarTcpProcess process, ClientCancelMessage1251 message1251) : base(TimeRetry, TimeoutRetrySent)
        {
            _process = process;
            _cancelType = message1251;
        }

        /// <summary>
        /// Sends the message object built once in the constructor, so every retry carries the same
        /// cancel type.
        /// </summary>
        public override void OnTickOverride(long millis)
        {
            IsWait = true;
            _process.SendMessage(_cancelType);
        }

        public override void OnFinishOverride()
        {
            Logger.Debug("ProcessClientCancel OnFinishOverride IsWait = " + IsWait);
            IsWait = false;
            CarInfoConfig carInfoConfig = ConfigParam.GetCarInfoConfig();
            // With IsCancelWhenNoDriver set, the booking is cancelled on the client side even
            // though nothing stopped the timer; otherwise the user only sees
            // BookedTaxiCancelError.
            if (carInfoConfig.IsCancelWhenNoDriver)
            {
                _process.DoClientCancelMessage();
            }
            else
            {
                Toast.Show(Strings.BookedTaxiCancelError,
                    ToastDuration.Long);
            }
        }

        public override void Cancel()
        {
            // base.Cancel runs first, so the timer is stopped before the flag is cleared.
            base.Cancel();
            IsWait = false;
        }
    }
}
