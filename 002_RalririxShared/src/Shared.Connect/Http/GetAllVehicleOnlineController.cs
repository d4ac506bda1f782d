using System.Collections.Generic;
using Shared.Connect.Http.Core;
using Shared.Connect.SerializeByte;

namespace Shared.Connect.Http
{
    /// <summary>
    /// Các xe đang trực tuyến của một công ty
    /// </summary>
    public class GetAllVehicleOnlineController : HttpAction<GetAllVehicleOnlineRequest, GetAllVehicleOnlineResponse>
    {
        public override string GetMethodName()
        {
            return MethodName.GetAllVehicleOnline;
        }
    }

    /// <summary>
    /// Công ty cần xem
    /// </summary>
    public class GetAllVehicleOnlineRequest
    {
        [PropertyIndex(Index = 0)]
        public int CompanyId { get; set; }
    }

    /// <summary>
    /// Các xe đang trực tuyến
    /// </summary>
    public class GetAllVehicleOnlineResponse
    {
        [PropertyIndex(Index = 0)]
        public List<VehicleOnlineModel> VehicleOnline { get; set; }
    }

    /// <summary>
    /// Một xe đang trực tuyến
    /// </summary>
    public class VehicleOnlineModel
    {
        [PropertyIndex(Index = 0)]
        public string VehiclePlate { get; set; }
    }
}
