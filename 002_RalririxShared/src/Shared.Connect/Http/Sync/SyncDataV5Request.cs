/*
 * Adds UserName, a short Language and a HighLightVersion at indices 10 to 12, after the ten fields
 * inherited from SyncDataV4Request.
 */
using System;
using Shared.Connect.SerializeByte;

namespace Shared.Connect.Http.Sync
{
    public class SyncDataV5Request: SyncDataV4Request
    {
        [PropertyIndex(Index = 10)]
        public string UserName { get; set; }
        [PropertyIndex(Index = 11)]
        public short Language { get; set; }
        [PropertyIndex(Index = 12)]
        public int HighLightVersion { get; set; }
    }
}
