using System.Collections.Generic;
using Shared.Connect.Http.Core;
using Shared.Connect.SerializeByte;
using Shared.Core.Interface;

namespace Shared.Connect.Http
{
    /// <summary>
    /// Danh sách xe tải cố định (biển số, số điện thoại, nơi đậu)
    /// </summary>
    public class GetFixedTruckController : HttpAction<GetFixedTruckRequest, GetFixedTruckResponse>
    {
        public override string GetMethodName()
        {
            return MethodName.GetFixedTruck;
        }
    }

    /// <summary>
    /// Yêu cầu danh sách xe tải cố định (không có tham số)
    /// </summary>
    public class GetFixedTruckRequest
    {
    }

    /// <summary>
    /// Danh sách xe tải cố định
    /// </summary>
    public class GetFixedTruckResponse
    {
        [PropertyIndex(Index = 0)]
        public List<FixedTruckParser> List { get; set; }
    }
}
