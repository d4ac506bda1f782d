namespace Shared.Connect.Tcp.Reader
{
    /// <summary>
    /// Đổi tài xế
    /// </summary>
    public class ChangeDriverMessage2117
    {
    }
}
