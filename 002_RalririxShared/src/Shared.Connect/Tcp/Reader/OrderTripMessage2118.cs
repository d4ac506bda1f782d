using Shared.Connect.SerializeByte;

namespace Shared.Connect.Tcp.Reader
{
    /// <summary>
    /// Thông tin đơn giao hàng (ứng dụng trả AckOrderTripInfo 1218)
    /// </summary>
    public class OrderTripMessage2118
    {
        /// <summary>
        /// Tiền người gửi trả
        /// </summary>
        [PropertyIndex(Index = 0)]
        public int SenderPayment { get; set; }
    }
}
