using Shared.Connect.Constant;

namespace Shared.Connect.Tcp
{
    /// <summary>
    /// Giao diện cho phép đăng ký kiến bắt lỗi, bắt data trả về là bytes
    /// </summary>
    public interface IMessageReceived
    {
        /// <summary>
        /// Message nhận được
        /// </summary>
        /// <param name="message">Khung message</param>
        void MessageReceived(byte[] message);

        /// <summary>
        /// Bắt lỗi của giao dịch 
        /// </summary>
        /// <param name="message"></param>
        void OnTcpError(BaMessage message);

        /// <summary>
        /// Thông báo giao dịch hoàn tất
        /// </summary>
        void OnFinishReceived();

        /// <summary>
        /// Kiểm tra client hiện tại có được kết nối không
        /// </summary>
        /// <returns></returns>
        bool IsConnected();
        
        /// <summary>
        /// Thể hiện tiến trình giao dịch (ở mức active của giao diện)
        /// </summary>
        /// <param name="type">Loại progress</param>
        /// <param name="message">Nội dung</param>
        /// <returns></returns>
        bool PublicProgress(CallbackType type, BaMessage message);
    }
}
