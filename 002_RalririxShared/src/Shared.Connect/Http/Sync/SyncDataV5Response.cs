/*
 * Adds a HighLightVersion and a HighlightAddressSync list at indices 18 and 19, after
 * SyncDataV4Response's fields 0 to 17.
 */
using System.Collections.Generic;
using Shared.Connect.Http.Sync.Model;
using Shared.Connect.SerializeByte;

namespace Shared.Connect.Http.Sync
{
    public class SyncDataV5Response: SyncDataV4Response
    {
        [PropertyIndex(Index = 18)]
        public int HighLightVersion { get; set; }

        [PropertyIndex(Index = 19)]
        public List<HighlightAddressSync> HighLights { get; set; }
    }
}
