namespace Shared.Connect.Tcp
{
    /// <summary>
    /// Giao diện được gọi khi mất kết nối ở 1 giao dịch bất kỳ
    /// </summary>
    public interface IInvokeRelogin
    {
        /// <summary>
        /// Có tiến hành login lại đối với message này hay không
        /// </summary>
        bool IsRelogin { get; set; }
    }
}
