using Shared.Connect.SerializeByte;

namespace Shared.Connect.Tcp.Reader
{
    /// <summary>
    /// Trả lời lệnh theo cả dòng
    /// </summary>
    public class AckCommandInfoMessage2155
    {
        /// <summary>
        /// 0 hủy thành công, 1 hoặc 2 lỗi
        /// </summary>
        [PropertyIndex(Index = 0)]
        public int Code { get; set; }
    }
}
