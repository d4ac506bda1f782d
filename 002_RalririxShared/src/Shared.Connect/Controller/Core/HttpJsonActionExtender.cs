using System.Threading.Tasks;

namespace Shared.Connect.Controller.Core
{
    public static class HttpJsonActionExtender
    {
        /// <summary>
        /// The request started by OnComplete(...): awaiting it waits until the answer has been handled.
        /// </summary>
        public static Task RequestAction(this Task request)
        {
            return request;
        }
    }
}
