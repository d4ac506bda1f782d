using System.Collections.Generic;
using Shared.Connect.Http.Core;
using Shared.Connect.SerializeByte;

namespace Shared.Connect.Http
{
    /// <summary>
    /// Danh sách tuyến cố định (tên tuyến, xe, số điện thoại, giờ chạy đi và về)
    /// </summary>
    public class GetFixedRouteController : HttpAction<GetFixedRouteRequest, GetFixedRouteResponse>
    {
        public override string GetMethodName()
        {
            return MethodName.GetFixedRoute;
        }
    }

    /// <summary>
    /// Yêu cầu danh sách tuyến cố định (không có tham số)
    /// </summary>
    public class GetFixedRouteRequest
    {
    }

    /// <summary>
    /// Danh sách tuyến cố định
    /// </summary>
    public class GetFixedRouteResponse
    {
        [PropertyIndex(Index = 0)]
        public List<FixedRouteParser> List { get; set; }
    }

    /// <summary>
    /// Một tuyến cố định: tên tuyến, biển số và số điện thoại của xe, giờ xuất phát chiều đi và chiều về
    /// </summary>
    public class FixedRouteParser
    {
        [PropertyIndex(Index = 0)]
        public string RouteName { get; set; }

        [PropertyIndex(Index = 1)]
        public string VehiclePlate { get; set; }

        [PropertyIndex(Index = 2)]
        public string Phone { get; set; }

        [PropertyIndex(Index = 3)]
        public string StartDepartureTime { get; set; }

        [PropertyIndex(Index = 4)]
        public string ReturnDepartureTime { get; set; }
    }
}
