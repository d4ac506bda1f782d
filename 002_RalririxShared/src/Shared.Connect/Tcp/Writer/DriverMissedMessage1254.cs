using Shared.Connect.SerializeByte;

namespace Shared.Connect.Tcp.Writer
{
    /// <summary>
    /// Khách báo xe bỏ khách (máy chủ trả AckDriverMissed 2154)
    /// </summary>
    public class DriverMissedMessage1254 : AbstractSentMessage, IMessageOfTrip
    {
        public DriverMissedMessage1254() : base(BaMessageType.DriverMissed)
        {
        }

        [PropertyIndex(Index = 0)]
        public string BookId { get; set; }
    }
}
