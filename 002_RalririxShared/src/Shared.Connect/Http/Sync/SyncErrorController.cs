/*
 * Binds SyncErrorRequest to SyncErrorResponse through HttpAction and reports "LogSyncError" as its
 * method name.
 */
using Shared.Connect.Http.Core;

namespace Shared.Connect.Http.Sync
{
    public class SyncErrorController : HttpAction<SyncErrorRequest, SyncErrorResponse>
    {
        public override string GetMethodName()
        {
            return "LogSyncError";
        }
    }
}
