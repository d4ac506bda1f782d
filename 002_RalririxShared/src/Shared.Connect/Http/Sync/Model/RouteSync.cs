/*
 * Holds one route as PropertyIndex-numbered fields: id, code, Vietnamese and English names, zone
 * id, order, company, type and an extra JSON string.
 */
using Shared.Connect.SerializeByte;

namespace Shared.Connect.Http.Sync.Model
{
    /// <summary>
    /// Tuyến thuộc một vùng (đồng bộ SyncData)
    /// </summary>
    public class RouteSync
    {
        [PropertyIndex(Index = 0)]
        public int RouteId { get; set; }

        [PropertyIndex(Index = 1)]
        public string RouteCode { get; set; }

        [PropertyIndex(Index = 2)]
        public string RouteNameVi { get; set; }

        [PropertyIndex(Index = 3)]
        public string RouteNameEn { get; set; }

        /// <summary>
        /// Shares its name with LandmarkSync.LandmarkId. In the same way, RouteVehicleSync carries
        /// a RouteId field with the same name as RouteId here.
        /// </summary>
        [PropertyIndex(Index = 4)]
        public int LandmarkId { get; set; }

        [PropertyIndex(Index = 5)]
        public int RouteOrder { get; set; }

        [PropertyIndex(Index = 6)]
        public int CompanyId { get; set; }

        [PropertyIndex(Index = 7)]
        public int RouteType { get; set; }

        [PropertyIndex(Index = 8)]
        public string RouteJson { get; set; }
    }
}
