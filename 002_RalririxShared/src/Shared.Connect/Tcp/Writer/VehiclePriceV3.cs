/*
 * Price of one car type sent in InitBookMessage1209.ChildPricesV3: integer price, driver price and
 * discount money, an integer discount percentage, and the byte fields PriceType and PromoteFormat,
 * at positions 0 to 6.
 */
using Shared.Connect.SerializeByte;

namespace Shared.Connect.Tcp.Writer
{
    /// <summary>
    /// Giá của một loại xe (InitBookMessage1209.ChildPricesV3)
    /// </summary>
    public class VehiclePriceV3
    {
        [PropertyIndex(Index = 0)]
        public int CarType { get; set; }

        [PropertyIndex(Index = 1)]
        public int Price { get; set; }

        [PropertyIndex(Index = 2)]
        public byte PriceType { get; set; }

        [PropertyIndex(Index = 3)]
        public int DriverPrice { get; set; }

        [PropertyIndex(Index = 4)]
        public int MoneySale { get; set; }

        [PropertyIndex(Index = 5)]
        public int PercentSaleOff { get; set; }

        [PropertyIndex(Index = 6)]
        public byte PromoteFormat { get; set; }
    }
}
