/*
 * Holds one service zone as PropertyIndex-numbered fields: id, encoded boundary, address source,
 * average speed, distance multiplier, addition time, subtype and an extra JSON string.
 */
using Shared.Connect.SerializeByte;

namespace Shared.Connect.Http.Sync.Model
{
    /// <summary>
    /// Vùng phục vụ (đồng bộ SyncData); Polygone là polyline mã hóa kiểu Google
    /// </summary>
    public class LandmarkSync
    {
        /// <summary>
        /// RouteSync carries a field with the same name, LandmarkId.
        /// </summary>
        [PropertyIndex(Index = 0)]
        public int LandmarkId { get; set; }

        [PropertyIndex(Index = 1)]
        public string Polygone { get; set; }

        [PropertyIndex(Index = 2)]
        public int AddressSource { get; set; }

        [PropertyIndex(Index = 3)]
        public int AverageSpeed { get; set; }

        [PropertyIndex(Index = 4)]
        public float DistanceMultiplier { get; set; }

        [PropertyIndex(Index = 5)]
        public int AdditionTime { get; set; }

        [PropertyIndex(Index = 6)]
        public int SubType { get; set; }

        /// <summary>
        /// Kept as an unparsed string; this class reads nothing out of it.
        /// </summary>
        [PropertyIndex(Index = 7)]
        public string LandmarkJson { get; set; }
    }
}
