/*
 * Pairs SyncDataV6Request with SyncDataV6Response through HttpAction and declares no members of
 * its own.
 */
using Shared.Connect.Http.Core;

namespace Shared.Connect.Http.Sync
{
    public class SyncDataV6Controller : HttpAction<SyncDataV6Request, SyncDataV6Response>
    {
    }
}
