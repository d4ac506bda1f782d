using System;
using System.Threading;
using Shared.Connect.Common;
using Shared.Connect.Constant;
using Shared.Core.Log;

namespace Shared.Connect.Tcp
{
    /// <summary>
    /// Luồng nhận của kết nối TCP (NetStore.Current.IpAddress, Port): đưa các byte nhận được cho receiver
    /// (IMessageReceived, thường là một ReceivedMessage), báo lỗi kết nối, và gửi tin.
    /// OnTcpError được gửi qua SynchronizationContext của lúc Start (luồng chính của ứng dụng) nếu có.
    /// </summary>
    public class WorkerThreadTcp
    {
        public static WorkerThreadTcp Instance { get; } = new WorkerThreadTcp();

        /// <summary>
        /// Một lần nhận; Killed khi kết nối bị đóng chủ động
        /// </summary>
        private class Receiving
        {
            public volatile bool Killed;
        }

        private Thread _thread;
        private Receiving _receiving;
        private IMessageReceived _receiver;
        private IKeepAliveTcp _keepAlive;
        private SynchronizationContext _context;

        public bool IsRunning { get; private set; }

        public ThreadState GetThreadState()
        {
            return _thread?.ThreadState ?? ThreadState.Unstarted;
        }

        public bool Connect()
        {
            return ConnectionManager.Instance.Connect(NetStore.Current.IpAddress, NetStore.Current.Port);
        }

        /// <summary>
        /// Bắt đầu nhận trên kết nối hiện tại; báo keepAlive bắt đầu gửi Ping mỗi TcpConstant.PingDelay
        /// </summary>
        public void Start(IMessageReceived receiver, IKeepAliveTcp keepAlive)
        {
            var stream = ConnectionManager.Instance.Stream ?? throw new InvalidOperationException("Chưa kết nối");
            var receiving = new Receiving();

            _receiver = receiver;
            _keepAlive = keepAlive;
            _context = SynchronizationContext.Current;
            _receiving = receiving;
            _thread = new Thread(() => Receive(stream, receiving, receiver))
            {
                IsBackground = true,
                Name = nameof(WorkerThreadTcp)
            };
            IsRunning = true;
            _thread.Start();

            keepAlive?.OnKeepAlive(TcpConstant.PingDelay);
        }

        /// <summary>
        /// Kết nối lại và nhận tiếp cho receiver của lần Start trước
        /// </summary>
        public bool StartConnectTcpWithReceiverWorker()
        {
            var receiver = _receiver;
            var keepAlive = _keepAlive;
            CloseConnection();
            if (receiver == null || !Connect())
            {
                return false;
            }

            Start(receiver, keepAlive);
            return true;
        }

        /// <summary>
        /// Đóng kết nối (không báo lỗi) và dừng Ping
        /// </summary>
        /// <param name="clearReceiver">Bỏ cả receiver (không thể StartConnectTcpWithReceiverWorker nữa)</param>
        public void KillConnection(bool clearReceiver)
        {
            CloseConnection();
            _keepAlive?.OnFinishSent();

            if (clearReceiver)
            {
                _receiver = null;
                _keepAlive = null;
            }
        }

        /// <summary>
        /// Gửi một tin trên kết nối hiện tại; lỗi gửi đến receiver.OnTcpError(tin đó)
        /// </summary>
        public void SendMessage(AbstractSentMessage sentMessage)
        {
            var message = new BaMessage(sentMessage);
            var receiver = _receiver;
            try
            {
                ConnectionManager.Instance.Send(message);
                LogMessage.Sent(message);
                receiver?.PublicProgress(CallbackType.SentSuccess, message);
            }
            catch (Exception e)
            {
                Logger.WriteFile(nameof(WorkerThreadTcp), $"Không gửi được {message.Type}", e);
                if (receiver != null)
                {
                    Post(() => receiver.OnTcpError(message));
                }
            }
        }

        private void Receive(System.IO.Stream stream, Receiving receiving, IMessageReceived receiver)
        {
            var buffer = new byte[4096];
            try
            {
                int count;
                while ((count = stream.Read(buffer, 0, buffer.Length)) > 0)
                {
                    var bytes = new byte[count];
                    Array.Copy(buffer, bytes, count);
                    receiver.MessageReceived(bytes);
                }
            }
            catch (Exception e)
            {
                if (!receiving.Killed)
                {
                    Logger.WriteFile(nameof(WorkerThreadTcp), "Lỗi nhận", e);
                }
            }

            if (!receiving.Killed)
            {
                CloseConnection();
                Post(() => receiver.OnTcpError(null));
            }

            receiver.OnFinishReceived();
        }

        /// <summary>
        /// Đóng kết nối hiện tại; Ping vẫn chạy để mỗi lần gửi lỗi đòi đăng nhập lại
        /// </summary>
        private void CloseConnection()
        {
            if (_receiving != null)
            {
                _receiving.Killed = true;
                _receiving = null;
            }

            ConnectionManager.Instance.Disconnect();
            IsRunning = false;
        }

        private void Post(Action action)
        {
            var context = _context;
            if (context == null)
            {
                action();
                return;
            }

            context.Post(_ => action(), null);
        }
    }
}
