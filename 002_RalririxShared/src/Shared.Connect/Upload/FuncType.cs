using Shared.Connect.Tcp;

namespace Shared.Connect.Upload
{
    /// <summary>
    /// Loại tin của việc truyền tệp (không báo tiến trình qua BaMessage.Callback)
    /// </summary>
    public static class FuncType
    {
        /// <summary>
        /// Giao thức đặt xe không có tin truyền tệp: 0 không phải mã BaMessageType nào
        /// </summary>
        public const BaMessageType TransferFile = 0;
    }
}
