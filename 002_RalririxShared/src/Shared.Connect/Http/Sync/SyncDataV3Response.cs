/*
 * Returns sync data in pairs. For each of the seven categories in SyncDataV3Request, an int
 * version at an odd index is followed by its list at the next even index. The pairs run from
 * CompanyVersion and Companies at 1 and 2 up to RouteVehicleVersion and RouteVehicles at 13 and
 * 14. Index 0 holds the IsUpdateApp flag.
 */
using System.Collections.Generic;
using Shared.Connect.Http.Sync.Model;
using Shared.Connect.SerializeByte;

namespace Shared.Connect.Http.Sync
{
    public class SyncDataV3Response
    {
        /// <summary>
        /// SyncDataV4Response replaces this flag with a CustSyncState at the same index.
        /// </summary>
        [PropertyIndex(Index = 0)]
        public bool IsUpdateApp { get; set; }

        [PropertyIndex(Index = 1)]
        public int CompanyVersion { get; set; }

        [PropertyIndex(Index = 2)]
        public List<CompanySync> Companies { get; set; }
        
        [PropertyIndex(Index = 3)]
        public int VehicleTypeVersion { get; set; }

        [PropertyIndex(Index = 4)]
        public List<VehicleTypeSync> VehicleTypes { get; set; }

        [PropertyIndex(Index = 5)]
        public int PriceVersion { get; set; }

        [PropertyIndex(Index = 6)]
        public List<PriceSync> Prices { get; set; }

        [PropertyIndex(Index = 7)]
        public int FeedbackTypeVersion { get; set; }

        [PropertyIndex(Index = 8)]
        public List<FeedbackTypeSync> FeedbackTypes { get; set; }

        [PropertyIndex(Index = 9)]
        public int LandmarkVersion { get; set; }

        [PropertyIndex(Index = 10)]
        public List<LandmarkSync> Landmarks { get; set; }

        [PropertyIndex(Index = 11)]
        public int RouteVersion { get; set; }

        [PropertyIndex(Index = 12)]
        public List<RouteSync> Routes { get; set; }
        
        [PropertyIndex(Index = 13)]
        public int RouteVehicleVersion { get; set; }

        [PropertyIndex(Index = 14)]
        public List<RouteVehicleSync> RouteVehicles { get; set; }
    }
}
