/*
 * One utility picked with a booking, sent in InitBookMessage1209.UtilitiesV2 as an integer id and
 * amount followed by two double prices, at PropertyIndex positions 0 to 3.
 */
using Shared.Connect.SerializeByte;

namespace Shared.Connect.Tcp.Writer
{
    /// <summary>
    /// Tiện ích chọn kèm cuốc xe (InitBookMessage1209.UtilitiesV2)
    /// </summary>
    public class InitBookUtilitiesV2
    {
        [PropertyIndex(Index = 0)]
        public int Id { get; set; }

        [PropertyIndex(Index = 1)]
        public int Amount { get; set; }

        [PropertyIndex(Index = 2)]
        public double TotalPrice { get; set; }

        [PropertyIndex(Index = 3)]
        public double UtilityPrice { get; set; }
    }
}
