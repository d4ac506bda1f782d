namespace Shared.Connect.Tcp
{
    /// <summary>
    /// Giao diện mô phỏng hoạt động duy trì kết nối khi app ở trạng thái duy trì kế nối (nghỉ ngơi chờ đón xe)
    /// </summary>
    public interface IKeepAliveTcp
    {
        /// <summary>
        /// Bắt đầu gửi để duy trì kết nối mỗi time looper
        /// </summary>
        /// <param name="timeLooper"></param>
        void OnKeepAlive(int timeLooper);

        /// <summary>
        /// Tắt tác vụ duy trì kết nối
        /// </summary>
        void OnFinishSent();
    }
}
