using Shared.Connect.SerializeByte;

namespace Shared.Connect.Model
{
    /// <summary>
    /// Địa chỉ: tọa độ, địa chỉ đầy đủ và tên địa điểm
    /// </summary>
    public class Address
    {
        [PropertyIndex(Index = 0)]
        public float Lat { get; set; }

        [PropertyIndex(Index = 1)]
        public float Lng { get; set; }

        [PropertyIndex(Index = 2)]
        public string FormattedAddress { get; set; }

        [PropertyIndex(Index = 3)]
        public string Name { get; set; }

        /// <summary>
        /// Chưa có tọa độ (0, 0)
        /// </summary>
        public bool IsOrigin()
        {
            return Lat == 0 && Lng == 0;
        }

        /// <summary>
        /// Có tọa độ
        /// </summary>
        public bool IsAvailableLocation()
        {
            return !IsOrigin();
        }

        /// <summary>
        /// Có tọa độ và địa chỉ
        /// </summary>
        public bool IsAvailable()
        {
            return IsAvailableLocation() && !string.IsNullOrWhiteSpace(FormattedAddress);
        }

        /// <summary>
        /// Chuỗi hiển thị của địa chỉ: địa chỉ đầy đủ, không có thì tên địa điểm
        /// </summary>
        public string UpdateAddress()
        {
            return string.IsNullOrWhiteSpace(FormattedAddress) ? Name : FormattedAddress;
        }
    }
}
