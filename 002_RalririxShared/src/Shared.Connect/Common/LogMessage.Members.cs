namespace Shared.Connect.Common
{
    public static partial class LogMessage
    {
        /// <summary>
        /// Ghi nhật ký Tcp, bỏ qua các bản tin cập nhật định kỳ (Looper)
        /// </summary>
        public static void Initialize()
        {
            Initialize(false);
        }
    }
}
