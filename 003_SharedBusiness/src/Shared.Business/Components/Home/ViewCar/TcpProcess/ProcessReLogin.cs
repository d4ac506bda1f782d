/*
 * Reconnects the TCP worker and, if that succeeds, sends a ReloginMessage1252 for the current
 * booking. Start makes one attempt per call, with no retry timer. Without network, or when
 * StartConnectTcpWithReceiverWorker returns false, it returns having only set IsReLogin.
 * KillProcessRelogin clears IsReLogin and nothing more.
 */
using Shared.Business.Components.Home.ViewCar;
using Shared.Business.Storage;
using Shared.Connect.Tcp.Writer;
using Shared.Connect.Tcp;
using Shared.Core.Log;
using Shared.Core.Utilities;
using Shared.Business.Storage.Preference;

namespace Shared.Business.Components.Home.ViewCar.TcpProcess
{
    public class ProcessReLogin
    {
        private readonly ViewCarTcpProcess _process;

        public bool IsReLogin { get; set; }

        public ProcessReLogin(ViewCarTcpProcess process)
        {
            _process = process;
        }

        public void Start()
        {
            // Set before the attempt, so it is true even when the connection fails.
            IsReLogin = true;
            var connected = false;
            if (Utils.IsNetConnected()) {
                connected = WorkerThreadTcp.Instance.StartConnectTcpWithReceiverWorker();
            } else {
                Logger.Debug($"ProcessReLogin: Disable Network = {ConnectionManager.Get().Id}");
            }

            if (!connected)
            {
                return;
            }

            Logger.Debug($"ProcessReLogin: kết nối thành công = {ConnectionManager.Get().Id}");

            ReloginMessage1252 message = new ReloginMessage1252();
            // A booking in the ClientCancel state is relogged with an empty BookId, as in
            // ProcessLogin.Execute.
            if (SessionStore.ActiveBooked.State == Storage.Constant.BookedStep.ClientCancel)
            {
                message.BookId = string.Empty;
            }
            else
            {
                message.BookId = SessionStore.ActiveBooked.BookCode;
            }

            message.Phone = SessionStore.User.Phone;
            message.Password = SessionStore.User.Password;
            // True when the shared session key is null or empty; this message also carries
            // LibVersion.
            message.IsRestartApp = ConnectionManager.Instance.SessionKey == null ||
                                   ConnectionManager.Instance.SessionKey.Length == 0;
            message.LibVersion = SharedCache.LibVersionApp.LibVersion;
            // Set on the shared ConnectionManager right before sending, as ProcessLogin does on
            // each tick.
            ConnectionManager.Instance.IsSentNoSessionKey = true;
            _process.SendMessage(message);
        }

        public void KillProcessRelogin()
        {
            IsReLogin = false;
        }
    }
}
