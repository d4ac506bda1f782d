namespace Shared.Connect.Tcp.Writer
{
    /// <summary>
    /// Giao diện đăng ký nghe sự kiện khi mất kết nối
    /// </summary>
    public interface IOnRetryListener
    {
        /// <summary>
        /// Có huỷ giao dịch hay không (khách hủy)
        /// </summary>
        /// <returns></returns>
        bool IsCancel();

        /// <summary>
        /// Thực hiện khi hành động gửi bị hủy
        /// </summary>
        /// <param name="message">Khung tin nhắn</param>
        void OnFinish(AbstractSentMessage message);
    }
}
