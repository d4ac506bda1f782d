/*
 * Binds SyncDataV5Request to SyncDataV5Response through HttpAction and reports "SyncDataV5" as its
 * method name.
 */
using Shared.Connect.Http.Core;

namespace Shared.Connect.Http.Sync
{
    public class SyncDataV5Controller : HttpAction<SyncDataV5Request, SyncDataV5Response>
    {
        public override string GetMethodName()
        {
            return "SyncDataV5";
        }
    }
}
