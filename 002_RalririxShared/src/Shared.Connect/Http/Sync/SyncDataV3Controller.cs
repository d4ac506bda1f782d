/*
 * Binds SyncDataV3Request to SyncDataV3Response through HttpAction and reports "SyncDataV3" as its
 * method name.
 */
using Shared.Connect.Http.Core;

namespace Shared.Connect.Http.Sync
{
    public class SyncDataV3Controller : HttpAction<SyncDataV3Request, SyncDataV3Response>
    {
        public override string GetMethodName()
        {
            return "SyncDataV3";
        }
    }
}
