using Shared.Connect.SerializeByte;

namespace Shared.Connect.Tcp.Reader
{
    /// <summary>
    /// Trả lời InitBook 1209
    /// </summary>
    public class AckInitBookMessage2102
    {
        /// <summary>
        /// Khởi tạo thành công
        /// </summary>
        [PropertyIndex(Index = 0)]
        public bool InitBookStatus { get; set; }

        [PropertyIndex(Index = 1)]
        public string BookId { get; set; }

        [PropertyIndex(Index = 2)]
        public string BillCode { get; set; }

        [PropertyIndex(Index = 3)]
        public string ShippingMark { get; set; }

        /// <summary>
        /// Lý do khi không thành công
        /// </summary>
        [PropertyIndex(Index = 4)]
        public string Msg { get; set; }

        /// <summary>
        /// Thời gian chờ thông tin xe (giây); 0 là mặc định của ứng dụng
        /// </summary>
        [PropertyIndex(Index = 5)]
        public int TimeOutSeconds { get; set; }
    }
}
