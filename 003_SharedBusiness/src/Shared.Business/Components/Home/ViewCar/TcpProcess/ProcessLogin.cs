/*
 * Logs the user in over TCP by resending a login message through a CountDownTimer built with 60000
 * and 10000 ms (10000 * 6). Execute picks the message: a LoginMessage1201 when the active booking
 * is at its start, otherwise a ReloginMessage1252 tied to the current booking. It then starts the
 * timer at once. IsLoginSuccessful gates the ticks: once it is true, ticks send nothing. When the
 * timer finishes, ConnectedFailServer runs.
 */
using Newtonsoft.Json;
using Shared.Business.Storage;
using Shared.Connect;
using Shared.Connect.Tcp;
using Shared.Connect.Tcp.Writer;
using Shared.Core;
using Shared.Core.Dialog;
using Shared.Core.Log;
using Shared.Core.Utilities;
using System;
using Shared.Business.Utilities;
using Shared.Business.Resources;
using Shared.Business.Storage.Constant;
using Shared.Business.Storage.Preference;

namespace Shared.Business.Components.Home.ViewCar.TcpProcess
{
    public class ProcessLogin : CountDownTimer
    {
        private const int TimeoutRetrySent = 10000;
        private const int TimeRetry = TimeoutRetrySent * 6;

        /// <summary>
        /// Execute resets it to false and Cancel sets it to true; OnTickOverride checks it before
        /// each send.
        /// </summary>
        public bool IsLoginSuccessful { get; set; }
        /// <summary>
        /// Built by Execute and sent unchanged on every tick.
        /// </summary>
        private AbstractSentMessage _message;

        public ViewCarTcpProcess Process { get; set; }

        public ProcessLogin(ViewCarTcpProcess process) : base(TimeRetry, TimeoutRetrySent)
        {
            Process = process;
        }

        public void Execute()
        {
            IsLoginSuccessful = false;
            // Options carries the session language as a JSON-serialized LoginOptions.
            if (SessionStore.ActiveBooked.IsStart())
            {
                _message = new LoginMessage1201
                {
                    Phone = SessionStore.User.Phone,
                    Password = SessionStore.User.Password,
                    Version = Utils.VersionCode, 
                    TokenKey = CoreStore.Current.TokenFirebase,
                    OsType = (byte) ModelUtils.OsType,
                    Options = JsonConvert.SerializeObject(new LoginOptions{Language = (int)SessionStore.Current.Language}),
                    LibVersion = SharedCache.LibVersionApp.LibVersion
                };
            }
            else
            {
                ReloginMessage1252 message = new ReloginMessage1252();
                // After a client cancel, the relogin carries an empty BookId, so it is not tied to
                // the cancelled booking.
                if (SessionStore.ActiveBooked.State == BookedStep.ClientCancel)
                {
                    message.BookId = string.Empty;
                }
                else
                {
                    message.BookId = SessionStore.ActiveBooked.BookCode;
                }

                message.Phone = SessionStore.User.Phone;
                message.Password = SessionStore.User.Password;
                // True when the shared session key is null or zero-length.
                message.IsRestartApp = ConnectionManager.Instance.SessionKey == null ||
                                       ConnectionManager.Instance.SessionKey.Length == 0;
                _message = message;
            }
            // Called only after _message is assigned, so the first tick already has a message to
            // send.
            StartImmediate(null);
        }

        public void ConnectedFailServer()
        {
            Logger.Debug("ProcessLogin", "connectedFailServer Session.get().isBooking() = " + SessionStore.ActiveBooked.IsBooking);
            // Cancel runs before the booking check, so the timer stops and IsLoginSuccessful
            // becomes true even when no alert is shown.
            Cancel();
            if (!SessionStore.ActiveBooked.IsBooking)
            {
                return;
            }

            Process.ShowBookingErrorAlert(UnitDialog.Get().SetMessage(Strings.NotConnectedServerRetryBook));
        }

        public override void Cancel()
        {
            Logger.Debug("ProcessLogin", "cancel: isLoginSuccessful = " + IsLoginSuccessful);
            // The flag is set before base.Cancel, so any tick that still arrives sends nothing.
            IsLoginSuccessful = true;
            base.Cancel();
        }

        public override void OnTickOverride(long millis)
        {
            if (IsLoginSuccessful)
            {
                Logger.Debug($"Sai trạng thái khi khởi tạo cuốc:{SessionStore.ActiveBooked.State}");
                return;
            }
            // Set on the shared ConnectionManager just before each send.
            ConnectionManager.Instance.IsSentNoSessionKey = true;
            Process.SendMessage(_message);
        }

        public override void OnFinishOverride()
        {
            Logger.Debug("ProcessLogin OnFinishOverride IsLoginSuccessful = " + IsLoginSuccessful);
                        // Called on every finish, whatever IsLoginSuccessful holds.
                        ConnectedFailServer();
        }
    }
}
