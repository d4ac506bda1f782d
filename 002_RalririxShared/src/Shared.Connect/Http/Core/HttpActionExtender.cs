using System.Runtime.CompilerServices;

namespace Shared.Connect.Http.Core
{
    public static class HttpActionExtender
    {
        /// <summary>
        /// Lets "await request.OnComplete(...).GetAwaiter()" wait for the request: the awaiter awaits itself.
        /// </summary>
        public static TaskAwaiter GetAwaiter(this TaskAwaiter awaiter)
        {
            return awaiter;
        }
    }
}
