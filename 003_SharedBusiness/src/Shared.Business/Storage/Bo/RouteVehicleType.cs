/*
 * Plain record pairing a RouteId with a VehicleId, plus an active flag and a JSON string that is
 * kept unparsed.
 */
namespace Shared.Business.Storage.Bo
{
    public class RouteVehicleType
    {
        public int RouteVehicleTypeId { get; set; }
        public int RouteId { get; set; }
        public int VehicleId { get; set; }
        public int VehicleStt { get; set; }
        public bool IsVehicleActive { get; set; }
        public string RouteVehicleJson { get; set; }
    }
}
