/*
 * One surcharge entry for a car type, sent in InitBookMessage1209.IncreaseItems; it carries both
 * an integer money amount and a double percentage, with IncreaseGroup and IncreaseType as plain
 * integers.
 */
using Shared.Connect.SerializeByte;

namespace Shared.Connect.Tcp.Writer
{
    /// <summary>
    /// Phụ phí của một loại xe (InitBookMessage1209.IncreaseItems)
    /// </summary>
    public class InitPriceIncreaseItem
    {
        [PropertyIndex(Index = 0)]
        public int CarType { get; set; }

        [PropertyIndex(Index = 1)]
        public int IncreaseGroup { get; set; }

        [PropertyIndex(Index = 2)]
        public int IncreaseMoney { get; set; }

        [PropertyIndex(Index = 3)]
        public double IncreasePercent { get; set; }

        [PropertyIndex(Index = 4)]
        public int IncreaseType { get; set; }
    }
}
