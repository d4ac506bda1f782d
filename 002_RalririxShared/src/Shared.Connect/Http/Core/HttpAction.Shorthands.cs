namespace Shared.Connect.Http.Core
{
    public abstract partial class HttpAction<TRequest, TResult>
    {
        /// <summary>
        /// Hiện màn hình chờ khi gọi lên server
        /// </summary>
        public HttpAction<TRequest, TResult> IsWaiting()
        {
            return IsWaiting(true);
        }
    }
}
