using Shared.Connect.SerializeByte;

namespace Shared.Connect.Tcp.Reader
{
    /// <summary>
    /// Máy chủ hủy cuốc (không có xe, tài xế hủy, điều độ)
    /// </summary>
    public class OperatorCancelMessage2151
    {
        /// <summary>
        /// 1 không có xe, 2 hoặc 4 tài xế hủy, 7 điều độ
        /// </summary>
        [PropertyIndex(Index = 0)]
        public byte CancelType { get; set; }

        /// <summary>
        /// Được đặt lại
        /// </summary>
        [PropertyIndex(Index = 1)]
        public bool Retryable { get; set; }

        [PropertyIndex(Index = 2)]
        public string Message { get; set; }
    }
}
