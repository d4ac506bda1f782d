using Shared.Connect.SerializeByte;

namespace Shared.Connect.Tcp.Writer
{
    /// <summary>
    /// Khách xác nhận đã gặp xe
    /// </summary>
    public class CatchCarMessage1203 : AbstractSentMessage, IMessageOfTrip
    {
        /// <summary>
        /// Để đọc tin (ByteSerializer)
        /// </summary>
        public CatchCarMessage1203() : base(BaMessageType.CatchedCar)
        {
        }

        public CatchCarMessage1203(int catchType) : this()
        {
            CatchType = catchType;
        }

        [PropertyIndex(Index = 0)]
        public string BookId { get; set; }

        [PropertyIndex(Index = 1)]
        public int CatchType { get; set; }
    }
}
