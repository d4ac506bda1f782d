/*
 * One feedback type row for sync, holding an int id, NameVi and NameEn, an int Order and a
 * FeesbackJson string at indices 0 to 4. The SyncData responses carry lists of it.
 */
using Shared.Connect.SerializeByte;

namespace Shared.Connect.Http.Sync.Model
{
    public class FeedbackTypeSync
    {
        [PropertyIndex(Index = 0)]
        public int FeedbackTypeId { get; set; }

        [PropertyIndex(Index = 1)]
        public string NameVi { get; set; }

        [PropertyIndex(Index = 2)]
        public string NameEn { get; set; }

        [PropertyIndex(Index = 3)]
        public int Order { get; set; }

        [PropertyIndex(Index = 4)]
        public string FeesbackJson { get; set; }
    }
}
