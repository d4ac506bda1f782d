/*
 * Has the same fields and indices as SyncDataV3Request, 0 to 8, with ConfigVersion added at index
 * 9. SyncDataV5Request inherits from this class and continues the numbering at 10.
 */
using Shared.Connect.SerializeByte;
// ReSharper disable InconsistentNaming

namespace Shared.Connect.Http.Sync
{
    public class SyncDataV4Request
    {
        [PropertyIndex(Index = 0)]
        public int CompanyVersion { get; set; }

        [PropertyIndex(Index = 1)]
        public int VehicleTypeVersion { get; set; }

        [PropertyIndex(Index = 2)]
        public int PriceVersion { get; set; }

        [PropertyIndex(Index = 3)]
        public int FeedbackTypeVersion { get; set; }

        [PropertyIndex(Index = 4)]
        public int LandmarkVersion { get; set; }

        [PropertyIndex(Index = 5)]
        public int RouteVersion { get; set; }
        
        [PropertyIndex(Index = 6)]
        public int RouteVehicleVersion { get; set; }

        [PropertyIndex(Index = 7)]
        public int OsType { get; set; }

        [PropertyIndex(Index = 8)]
        public int AppVersion { get; set; }

        /// <summary>
        /// Pairs with ConfigVersion and the Configs list at indices 15 and 16 of
        /// SyncDataV4Response.
        /// </summary>
        [PropertyIndex(Index = 9)]
        public int ConfigVersion { get; set; }
    }
}
