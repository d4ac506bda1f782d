namespace Shared.Connect.Tcp.Reader
{
    /// <summary>
    /// Trả lời ClientCancel 1251: đã hủy
    /// </summary>
    public class AckClientCancelMessage2114
    {
    }
}
