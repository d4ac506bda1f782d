using Shared.Connect.SerializeByte;

namespace Shared.Connect.Tcp.Writer
{
    /// <summary>
    /// Đăng nhập lại vào cuốc xe đang đặt (sau khi mất kết nối hoặc mở lại ứng dụng)
    /// </summary>
    public class ReloginMessage1252 : AbstractSentMessage
    {
        public ReloginMessage1252() : base(BaMessageType.Relogin)
        {
        }

        [PropertyIndex(Index = 0)]
        public string Phone { get; set; }

        [PropertyIndex(Index = 1)]
        public string Password { get; set; }

        /// <summary>
        /// Mã cuốc xe; rỗng khi khách đã hủy
        /// </summary>
        [PropertyIndex(Index = 2)]
        public string BookId { get; set; }

        /// <summary>
        /// Ứng dụng mới mở lại (chưa có SessionKey)
        /// </summary>
        [PropertyIndex(Index = 3)]
        public bool IsRestartApp { get; set; }

        [PropertyIndex(Index = 4)]
        public int LibVersion { get; set; }
    }
}
