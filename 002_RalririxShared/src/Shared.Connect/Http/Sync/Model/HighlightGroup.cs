using Shared.Connect.SerializeByte;

namespace Shared.Connect.Http.Sync.Model
{
    /// <summary>
    /// Nhóm của địa điểm nổi bật
    /// </summary>
    public class HighlightGroup
    {
        [PropertyIndex(Index = 0)]
        public int GroupId { get; set; }

        [PropertyIndex(Index = 1)]
        public string GroupName { get; set; }

        [PropertyIndex(Index = 2)]
        public int Sort { get; set; }
    }
}
