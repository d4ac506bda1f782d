using System.Collections.Generic;
using Shared.Connect.Controller.OrderTrip;
using Shared.Connect.Model;
using Shared.Connect.SerializeByte;

namespace Shared.Connect.Tcp.Writer
{
    /// <summary>
    /// Khởi tạo cuốc xe (máy chủ trả AckInitBook 2102)
    /// </summary>
    public class InitBookMessage1209 : AbstractSentMessage
    {
        public InitBookMessage1209() : base(BaMessageType.InitBook)
        {
        }

        [PropertyIndex(Index = 0)]
        public int CompanyKey { get; set; }

        /// <summary>
        /// Giờ đón (giây, theo giờ máy chủ)
        /// </summary>
        [PropertyIndex(Index = 1)]
        public long CaughtTime { get; set; }

        [PropertyIndex(Index = 2)]
        public Address FromAddress { get; set; }

        [PropertyIndex(Index = 3)]
        public Address ToAddress { get; set; }

        /// <summary>
        /// Vị trí hiện tại của khách
        /// </summary>
        [PropertyIndex(Index = 4)]
        public float Lat { get; set; }

        [PropertyIndex(Index = 5)]
        public float Lng { get; set; }

        [PropertyIndex(Index = 6)]
        public string Phone { get; set; }

        [PropertyIndex(Index = 7)]
        public byte CountCar { get; set; }

        [PropertyIndex(Index = 8)]
        public int CarType { get; set; }

        [PropertyIndex(Index = 9)]
        public bool IsReceivedCall { get; set; }

        [PropertyIndex(Index = 10)]
        public string Comment { get; set; }

        /// <summary>
        /// Mã khuyến mại
        /// </summary>
        [PropertyIndex(Index = 11)]
        public string Promotion { get; set; }

        [PropertyIndex(Index = 12)]
        public List<string> VehiclePlates { get; set; }

        [PropertyIndex(Index = 13)]
        public int RouteId { get; set; }

        [PropertyIndex(Index = 14)]
        public byte SearchOption { get; set; }

        /// <summary>
        /// Hãng ưu tiên
        /// </summary>
        [PropertyIndex(Index = 15)]
        public List<int> FavComp { get; set; }

        /// <summary>
        /// Hãng không muốn đi
        /// </summary>
        [PropertyIndex(Index = 16)]
        public List<int> BlockComp { get; set; }

        /// <summary>
        /// Mã cuốc cũ (GUID toàn 0 nếu không có)
        /// </summary>
        [PropertyIndex(Index = 17)]
        public string OldBookId { get; set; }

        [PropertyIndex(Index = 18)]
        public float Distance { get; set; }

        [PropertyIndex(Index = 19)]
        public byte BookTripType { get; set; }

        [PropertyIndex(Index = 20)]
        public List<VehicleWithPrice> ChildPrices { get; set; }

        [PropertyIndex(Index = 21)]
        public Address ToAddress2 { get; set; }

        /// <summary>
        /// 4 bit thấp: RouteType, 4 bit cao: GeoType
        /// </summary>
        [PropertyIndex(Index = 22)]
        public byte RouteType { get; set; }

        /// <summary>
        /// Cuốc giao hàng
        /// </summary>
        [PropertyIndex(Index = 23)]
        public bool IsOrderTrip { get; set; }

        [PropertyIndex(Index = 24)]
        public NewOrderTrip NewOrderTrip { get; set; }

        [PropertyIndex(Index = 25)]
        public List<VehiclePriceV3> ChildPricesV3 { get; set; }

        [PropertyIndex(Index = 26)]
        public List<string> RequiredPlates { get; set; }

        [PropertyIndex(Index = 27)]
        public List<int> Utilities { get; set; }

        [PropertyIndex(Index = 28)]
        public List<InitBookUtilitiesV2> UtilitiesV2 { get; set; }

        /// <summary>
        /// Đặt hộ người khác
        /// </summary>
        [PropertyIndex(Index = 29)]
        public InitBookOtherUser OtherUser { get; set; }

        [PropertyIndex(Index = 30)]
        public List<InitPriceIncreaseItem> IncreaseItems { get; set; }
    }
}
