/*
 * Holds one route-vehicle link as PropertyIndex-numbered fields: link id, route id, vehicle id, a
 * VehicleStt number, an active flag and an extra JSON string.
 */
using Shared.Connect.SerializeByte;

namespace Shared.Connect.Http.Sync.Model
{
    /// <summary>
    /// Loại xe chạy trên một tuyến (đồng bộ SyncData)
    /// </summary>
    public class RouteVehicleSync
    {
        [PropertyIndex(Index = 0)]
        public int RouteVehicleTypeId { get; set; }

        [PropertyIndex(Index = 1)]
        public int RouteId { get; set; }

        [PropertyIndex(Index = 2)]
        public int VehicleId { get; set; }

        [PropertyIndex(Index = 3)]
        public int VehicleStt { get; set; }

        /// <summary>
        /// Stored as a bool, unlike the int fields beside it.
        /// </summary>
        [PropertyIndex(Index = 4)]
        public bool IsVehicleActive { get; set; }

        [PropertyIndex(Index = 5)]
        public string RouteVehicleJson { get; set; }
    }
}
