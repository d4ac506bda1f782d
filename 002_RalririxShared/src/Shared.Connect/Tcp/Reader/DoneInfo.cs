namespace Shared.Connect.Tcp.Reader
{
    /// <summary>
    /// Tóm tắt cuốc xe đã xong (DoneInfo 2110, ReloginModel)
    /// </summary>
    public class DoneInfo
    {
    }
}
