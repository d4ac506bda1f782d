using Shared.Connect.Tcp;

namespace Shared.Connect.Model
{
    /// <summary>
    /// Một tin TCP đã gửi hoặc nhận, để xem lại (LogMessage)
    /// </summary>
    public class TcpLogModel
    {
        public BaMessageType MessageType { get; set; }

        /// <summary>
        /// Thời gian gửi của tin (giây)
        /// </summary>
        public long Time { get; set; }

        public string Key { get; set; }

        /// <summary>
        /// Nội dung tin dạng JSON
        /// </summary>
        public string ResponseJson { get; set; }
    }
}
