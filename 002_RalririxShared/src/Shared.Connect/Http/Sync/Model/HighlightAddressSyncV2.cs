using Shared.Connect.SerializeByte;

namespace Shared.Connect.Http.Sync.Model
{
    /// <summary>
    /// Địa điểm nổi bật có nhóm (đồng bộ SyncData V6)
    /// </summary>
    public class HighlightAddressSyncV2
    {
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

        [PropertyIndex(Index = 8)]
        public string ExtendJson { get; set; }

        [PropertyIndex(Index = 9)]
        public HighlightGroup Group { get; set; }

        [PropertyIndex(Index = 10)]
        public int Sort { get; set; }
    }
}
