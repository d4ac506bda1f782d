using Shared.Connect.SerializeByte;

namespace Shared.Connect.Tcp.Writer
{
    /// <summary>
    /// Khách hủy cuốc xe (máy chủ trả AckClientCancel 2114)
    /// </summary>
    public class ClientCancelMessage1251 : AbstractSentMessage, IMessageOfTrip
    {
        /// <summary>
        /// Loại hủy: 1 là khách hủy
        /// </summary>
        public static class Type
        {
            /// <summary>
            /// Hủy vì chờ thông tin xe quá lâu
            /// </summary>
            public const int Network = 2;
        }

        /// <summary>
        /// Để đọc tin (ByteSerializer)
        /// </summary>
        public ClientCancelMessage1251() : base(BaMessageType.ClientCancel)
        {
        }

        public ClientCancelMessage1251(int cancelType) : this()
        {
            CancelType = cancelType;
        }

        [PropertyIndex(Index = 0)]
        public string BookId { get; set; }

        [PropertyIndex(Index = 1)]
        public int CancelType { get; set; }

        /// <summary>
        /// Lý do hủy
        /// </summary>
        [PropertyIndex(Index = 2)]
        public string Msg { get; set; }
    }
}
