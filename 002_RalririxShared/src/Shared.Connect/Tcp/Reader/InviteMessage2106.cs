namespace Shared.Connect.Tcp.Reader
{
    /// <summary>
    /// Tài xế đã đến điểm đón, mời khách ra xe
    /// </summary>
    public class InviteMessage2106
    {
    }
}
