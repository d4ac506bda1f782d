using Shared.Connect.SerializeByte;

namespace Shared.Connect.Model
{
    /// <summary>
    /// Giá của một loại xe gửi kèm khi đặt xe
    /// </summary>
    public class VehicleWithPrice
    {
        [PropertyIndex(Index = 0)]
        public int CarType { get; set; }

        [PropertyIndex(Index = 1)]
        public int Price { get; set; }

        [PropertyIndex(Index = 2)]
        public byte PriceType { get; set; }

        [PropertyIndex(Index = 3)]
        public int PriceDriver { get; set; }
    }
}
