/*
 * Acknowledges an OrderTripInfo 2118 message; the base constructor fixes the type, and BookId is
 * the single indexed field.
 */
using Shared.Connect.SerializeByte;

namespace Shared.Connect.Tcp.Writer
{
    /// <summary>
    /// Xác nhận đã nhận OrderTripInfo 2118
    /// </summary>
    public class AckOrderTripInfo1218 : AbstractSentMessage, IMessageOfTrip
    {
        public AckOrderTripInfo1218() : base(BaMessageType.AckOrderTripInfo)
        {
        }

        [PropertyIndex(Index = 0)]
        public string BookId { get; set; }
    }
}
