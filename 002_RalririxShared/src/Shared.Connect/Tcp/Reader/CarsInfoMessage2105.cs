/*
 * Holds the reply that describes the cars taking a trip: a has-car flag, the list of car details
 * and three integer money figures, at PropertyIndex positions 0 to 4.
 */
using System.Collections.Generic;
using Shared.Connect.SerializeByte;

namespace Shared.Connect.Tcp.Reader
{
    /// <summary>
    /// Thông tin xe nhận cuốc
    /// </summary>
    public class CarsInfoMessage2105 : ICarsInfoMessage
    {
        [PropertyIndex(Index = 0)]
        public bool HasCar { get; set; }

        /// <summary>
        /// ReloginModel.IsHasCarInfo counts a car only when HasCar is true and this list is
        /// non-null and non-empty.
        /// </summary>
        [PropertyIndex(Index = 1)]
        public List<CarInfoModel> InfoMessages { get; set; }

        [PropertyIndex(Index = 2)]
        public int MoneySale { get; set; }

        [PropertyIndex(Index = 3)]
        public int PercentSale { get; set; }

        [PropertyIndex(Index = 4)]
        public int TotalMoney { get; set; }
    }
}
