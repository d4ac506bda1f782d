namespace Shared.Connect.Tcp.Writer
{
    /// <summary>
    /// Tùy chọn gửi kèm LoginMessage1201 (JSON)
    /// </summary>
    public class LoginOptions
    {
        public int Language { get; set; }
    }
}
