using Shared.Connect.SerializeByte;

namespace Shared.Connect.Tcp.Writer
{
    /// <summary>
    /// Đăng nhập để đặt xe
    /// </summary>
    public class LoginMessage1201 : AbstractSentMessage
    {
        public LoginMessage1201() : base(BaMessageType.Login)
        {
        }

        [PropertyIndex(Index = 0)]
        public string Phone { get; set; }

        [PropertyIndex(Index = 1)]
        public string Password { get; set; }

        /// <summary>
        /// Phiên bản ứng dụng
        /// </summary>
        [PropertyIndex(Index = 2)]
        public int Version { get; set; }

        /// <summary>
        /// Token nhận thông báo đẩy
        /// </summary>
        [PropertyIndex(Index = 3)]
        public string TokenKey { get; set; }

        [PropertyIndex(Index = 4)]
        public byte OsType { get; set; }

        /// <summary>
        /// LoginOptions dạng JSON
        /// </summary>
        [PropertyIndex(Index = 5)]
        public string Options { get; set; }

        [PropertyIndex(Index = 6)]
        public int LibVersion { get; set; }
    }
}
