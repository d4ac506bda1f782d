/*
 * Describes the rider when a trip is booked for someone else, sent as
 * InitBookMessage1209.OtherUser: an enable flag, name, pay flag, phone and card issuer name at
 * positions 0 to 4.
 */
using Shared.Connect.SerializeByte;

namespace Shared.Connect.Tcp.Writer
{
    /// <summary>
    /// Người đi xe khi đặt hộ (InitBookMessage1209.OtherUser)
    /// </summary>
    public class InitBookOtherUser
    {
        [PropertyIndex(Index = 0)]
        public bool IsEnable { get; set; }

        [PropertyIndex(Index = 1)]
        public string Name { get; set; }

        [PropertyIndex(Index = 2)]
        public bool IsPay { get; set; }

        [PropertyIndex(Index = 3)]
        public string Phone { get; set; }

        [PropertyIndex(Index = 4)]
        public string CardIssuerName { get; set; }
    }
}
