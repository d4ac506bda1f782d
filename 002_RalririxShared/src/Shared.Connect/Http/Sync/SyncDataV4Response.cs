/*
 * Extends the SyncDataV3Response layout. Index 0 becomes a CustSyncState, and indices 1 to 14 keep
 * the same version-and-list pairs. ConfigVersion, the Configs list of SettingSync and
 * RateNoteVersion follow at 15 to 17. Eight IsEmpty helpers each test one list for null or zero
 * items, and the virtual IsEmpty checks six lists together. SyncDataV5Response and
 * SyncDataV6Response derive from it and continue at index 18.
 */
using System.Collections.Generic;
using Shared.Connect.Constant;
using Shared.Connect.Http.Sync.Model;
using Shared.Connect.SerializeByte;
using Shared.Core.Extender;

namespace Shared.Connect.Http.Sync
{
    public class SyncDataV4Response
    {
        [PropertyIndex(Index = 0)]
        public CustSyncState CustSyncState { get; set; }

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

        [PropertyIndex(Index = 15)]
        public int ConfigVersion { get; set; }

        [PropertyIndex(Index = 16)]
        public List<SettingSync> Configs { get; set; }

        /// <summary>
        /// A version with no list beside it, unlike every other version field in this class.
        /// </summary>
        [PropertyIndex(Index = 17)]
        public int RateNoteVersion { get; set; }

        /// <summary>
        /// True when Companies is null or has no items, so a missing list and an empty one read the
        /// same; a list holding one company gives false. The seven helpers below follow the same
        /// null-or-zero rule for their own list.
        /// </summary>
        public bool IsEmptyCompanies()
        {
            return Companies == null || Companies.Count == 0;
        }

        public bool IsEmptyVehicleTypes()
        {
            return VehicleTypes == null || VehicleTypes.Count == 0;
        }

        public bool IsEmptyPrices()
        {
            return Prices == null || Prices.Count == 0;
        }

        public bool IsEmptyFeedBackTypes()
        {
            return FeedbackTypes == null || FeedbackTypes.Count == 0;
        }

        public bool IsEmptyLandmarks()
        {
            return Landmarks == null || Landmarks.Count == 0;
        }

        public bool IsEmptyRoutes()
        {
            return Routes == null || Routes.Count == 0;
        }

        public bool IsEmptyRouteVehicles()
        {
            return RouteVehicles == null || RouteVehicles.Count == 0;
        }

        public bool IsEmptyConfigs()
        {
            return Configs == null || Configs.Count == 0;
        }

        /// <summary>
        /// Joins Empty() results with &amp;&amp;, so it is true only when each of the six lists
        /// passes that extension's test. Evaluation stops at the first list that fails.
        /// FeedbackTypes and Configs are not part of the check, and neither is RateNoteVersion.
        /// Because the method is virtual a derived response could widen it, but SyncDataV5Response
        /// and SyncDataV6Response do not override it.
        /// </summary>
        public virtual bool IsEmpty()
        {
            return Companies.Empty() && VehicleTypes.Empty() && Prices.Empty() && Landmarks.Empty() && Routes.Empty() &&
                   RouteVehicles.Empty();
        }
    }
}
