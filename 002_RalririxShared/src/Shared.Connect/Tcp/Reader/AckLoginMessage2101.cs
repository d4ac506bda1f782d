using Shared.Connect.SerializeByte;

namespace Shared.Connect.Tcp.Reader
{
    /// <summary>
    /// Trả lời Login 1201
    /// </summary>
    public class AckLoginMessage2101
    {
        /// <summary>
        /// Kết quả (LoginState)
        /// </summary>
        [PropertyIndex(Index = 0)]
        public int LoginStatus { get; set; }

        /// <summary>
        /// Khóa của phiên (CipherType.SessionKey)
        /// </summary>
        [PropertyIndex(Index = 1)]
        public byte[] SessionKey { get; set; }

        /// <summary>
        /// Giờ hết bị khóa (giây, giờ máy chủ); 0 nếu không có
        /// </summary>
        [PropertyIndex(Index = 2)]
        public long LiftBanTime { get; set; }
    }
}
