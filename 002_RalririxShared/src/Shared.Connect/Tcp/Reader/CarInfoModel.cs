using Shared.Connect.SerializeByte;

namespace Shared.Connect.Tcp.Reader
{
    /// <summary>
    /// Một xe và tài xế của cuốc
    /// </summary>
    public class CarInfoModel
    {
        [PropertyIndex(Index = 0)]
        public string VehiclePlate { get; set; }

        [PropertyIndex(Index = 1)]
        public string DriverCode { get; set; }

        /// <summary>
        /// Số hiệu xe
        /// </summary>
        [PropertyIndex(Index = 2)]
        public string CarNo { get; set; }

        /// <summary>
        /// Trạng thái xe
        /// </summary>
        [PropertyIndex(Index = 3)]
        public int CarState { get; set; }

        [PropertyIndex(Index = 4)]
        public float Lat { get; set; }

        [PropertyIndex(Index = 5)]
        public float Lng { get; set; }

        [PropertyIndex(Index = 6)]
        public string DriverName { get; set; }

        [PropertyIndex(Index = 7)]
        public string DriverPhone { get; set; }

        [PropertyIndex(Index = 8)]
        public float DriverRating { get; set; }

        /// <summary>
        /// Ảnh tài xế
        /// </summary>
        [PropertyIndex(Index = 9)]
        public string ImageLink { get; set; }

        [PropertyIndex(Index = 10)]
        public int CompanyId { get; set; }

        /// <summary>
        /// Loại xe (CarTypeByRoute)
        /// </summary>
        [PropertyIndex(Index = 11)]
        public int SCarType { get; set; }

        [PropertyIndex(Index = 12)]
        public string VehicleName { get; set; }

        [PropertyIndex(Index = 13)]
        public string VehicleColor { get; set; }

        [PropertyIndex(Index = 14)]
        public string VehicleImage { get; set; }

        [PropertyIndex(Index = 15)]
        public string VehicleTypeName { get; set; }

        [PropertyIndex(Index = 16)]
        public int SeatNumber { get; set; }

        /// <summary>
        /// Quãng đường của chuyến (m), như khi báo giá
        /// </summary>
        [PropertyIndex(Index = 17)]
        public int Distance { get; set; }

        [PropertyIndex(Index = 18)]
        public int Price { get; set; }

        /// <summary>
        /// Trang xem xe đi
        /// </summary>
        [PropertyIndex(Index = 19)]
        public string LinkViewCar { get; set; }
    }
}
