/*
 * Answer to SyncErrorRequest, carrying only an IsSuccess flag at index 0.
 */
using Shared.Connect.SerializeByte;

namespace Shared.Connect.Http.Sync
{
    public class SyncErrorResponse
    {
        [PropertyIndex(Index = 0)]
        public bool IsSuccess { get; set; }
    }
}
