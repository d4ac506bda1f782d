/*
 * Holds one highlighted place as PropertyIndex-numbered fields: id, name, address, description,
 * coordinates, a sale-off number and an image link.
 */
using Shared.Connect.SerializeByte;

namespace Shared.Connect.Http.Sync.Model
{
    /// <summary>
    /// Địa điểm nổi bật (đồng bộ SyncData V5)
    /// </summary>
    public class HighlightAddressSync
    {
        /// <summary>
        /// HighlightAddressSyncV2 extends this class at indices 8 to 10, so indices 0 to 7 here
        /// must keep their numbers and no field may be added at 8 or above.
        /// </summary>
        [PropertyIndex(Index = 0)]
        public int Id { get; set; }

        [PropertyIndex(Index = 1)]
        public string Name { get; set; }

        [PropertyIndex(Index = 2)]
        public string Address { get; set; }

        [PropertyIndex(Index = 3)]
        public string Description { get; set; }

        [PropertyIndex(Index = 4)]
        public float Lat { get; set; }

        [PropertyIndex(Index = 5)]
        public float Lng { get; set; }

        [PropertyIndex(Index = 6)]
        public int SaleOff { get; set; }

        [PropertyIndex(Index = 7)]
        public string ImageLink { get; set; }
    }
}
