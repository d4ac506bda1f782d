/*
 * Inherits every field of SyncDataV5Request, indices 0 to 12, and adds none.
 */
using Shared.Connect.SerializeByte;

namespace Shared.Connect.Http.Sync
{
    public class SyncDataV6Request : SyncDataV5Request
    {
    }
}
