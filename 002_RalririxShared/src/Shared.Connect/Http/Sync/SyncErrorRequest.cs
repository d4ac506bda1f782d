/*
 * Reports a sync failure with a PhoneNumber, a Response string, a SyncErrorType value and a
 * Description, at indices 0 to 3.
 */
using Shared.Connect.SerializeByte;

namespace Shared.Connect.Http.Sync
{
    public class SyncErrorRequest
    {
        [PropertyIndex(Index = 0)]
        public string PhoneNumber { get; set; }

        [PropertyIndex(Index = 1)]
        public string Response { get; set; }

        [PropertyIndex(Index = 2)]
        public SyncErrorType SyncErrorType { get; set; }

        [PropertyIndex(Index = 3)]
        public string Description { get; set; }
    }
}
