using Shared.Connect.Http.Core;
using Shared.Connect.SerializeByte;

namespace Shared.Connect.Http
{
    /// <summary>
    /// Tìm địa chỉ của một tọa độ trên máy chủ
    /// </summary>
    public class GetAddressController : HttpAction<BaGeocodingRequest, BaAddressSerialize>
    {
        public override string GetMethodName()
        {
            return MethodName.GetAddress;
        }
    }

    /// <summary>
    /// Tọa độ cần tìm địa chỉ
    /// </summary>
    public class BaGeocodingRequest
    {
        [PropertyIndex(Index = 0)]
        public float Lat { get; set; }

        [PropertyIndex(Index = 1)]
        public float Lng { get; set; }
    }

    /// <summary>
    /// Địa chỉ theo từng phần: số nhà, đường, phường/xã, quận/huyện, tỉnh
    /// </summary>
    public class BaAddressSerialize
    {
        [PropertyIndex(Index = 0)]
        public int Number { get; set; }

        [PropertyIndex(Index = 1)]
        public string RoadName { get; set; }

        [PropertyIndex(Index = 2)]
        public string CommueName { get; set; }

        [PropertyIndex(Index = 3)]
        public string District { get; set; }

        [PropertyIndex(Index = 4)]
        public string Province { get; set; }
    }
}
