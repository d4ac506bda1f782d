using Shared.Core.Dialog;

namespace Shared.Connect.Controller.Core
{
    public abstract partial class HttpJsonAction<TRequest, TResult>
    {
        /// <summary>
        /// Hiện màn hình chờ khi gọi lên server
        /// </summary>
        public HttpJsonAction<TRequest, TResult> IsWaiting()
        {
            return IsWaiting(true);
        }

        /// <summary>
        /// Gọi đồng thời nhiều luồng (không ghi nhật ký Api)
        /// </summary>
        public HttpJsonAction<TRequest, TResult> IsMultiRequest()
        {
            return IsMultiRequest(true);
        }

        protected void ShowToast(string message)
        {
            Toast.Show(message);
        }
    }
}
