using System;
using System.IO;
using System.Net.Sockets;
using Shared.Core.Log;
using Xamarin.Essentials;

namespace Shared.Connect.Tcp
{
    /// <summary>
    /// Kết nối TCP của ứng dụng tới máy chủ đặt xe và SessionKey của phiên
    /// </summary>
    public class ConnectionManager
    {
        public static ConnectionManager Instance { get; } = new ConnectionManager();

        private readonly object _sendLock = new object();
        private TcpClient _client;

        // a phone that loses its network drops the connections made over it
        private ConnectionManager()
        {
            Connectivity.ConnectivityChanged += (sender, e) => { if (e.NetworkAccess == NetworkAccess.None) _client?.Close(); };
        }

        public static ConnectionManager Get()
        {
            return Instance;
        }

        /// <summary>
        /// Số thứ tự của kết nối hiện tại (tăng mỗi lần kết nối)
        /// </summary>
        public int Id { get; private set; }

        /// <summary>
        /// Khóa do máy chủ cấp (AckLogin 2101, AckRelogin 2108) cho các tin CipherType.SessionKey
        /// </summary>
        public byte[] SessionKey { get; set; }

        /// <summary>
        /// Đã gửi Login/Relogin (không SessionKey) và chưa nhận được trả lời: chưa gửi bằng SessionKey
        /// </summary>
        public bool IsSentNoSessionKey { get; set; }

        /// <summary>
        /// Luồng đọc/ghi của kết nối hiện tại; null khi chưa kết nối
        /// </summary>
        public Stream Stream { get; private set; }

        public bool Connect(string ipAddress, int port)
        {
            Disconnect();
            try
            {
                if (Connectivity.NetworkAccess == NetworkAccess.None)
                    throw new SocketException((int)SocketError.NetworkUnreachable);
                var client = new TcpClient();
                client.Connect(ipAddress, port);
                _client = client;
                Stream = client.GetStream();
                Id++;
                return true;
            }
            catch (SocketException e)
            {
                Logger.WriteFile(nameof(ConnectionManager), $"Không kết nối được {ipAddress}:{port}", e);
                return false;
            }
        }

        public void Disconnect()
        {
            _client?.Close();
            _client = null;
            Stream = null;
        }

        public void Send(BaMessage message)
        {
            var stream = Stream ?? throw new IOException("Chưa kết nối");
            var frame = message.ToBytes(IsSentNoSessionKey ? null : SessionKey);
            lock (_sendLock)
            {
                stream.Write(frame, 0, frame.Length);
            }
        }
    }
}
