using Shared.Connect.SerializeByte;

namespace Shared.Connect.Http.Sync.Model
{
    /// <summary>
    /// Địa điểm nổi bật có nhóm (đồng bộ SyncData V6)
    /// </summary>
    public class HighlightAddressSyncV2 : HighlightAddressSync
    {
        [PropertyIndex(Index = 8)]
        public string ExtendJson { get; set; }

        [PropertyIndex(Index = 9)]
        public HighlightGroup Group { get; set; }

        [PropertyIndex(Index = 10)]
        public int Sort { get; set; }
    }
}
