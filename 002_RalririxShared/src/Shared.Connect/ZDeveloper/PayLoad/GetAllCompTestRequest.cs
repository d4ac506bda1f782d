namespace Shared.Connect.ZDeveloper.PayLoad
{
    /// <summary>
    /// Yêu cầu danh sách công ty trên máy chủ thử (không có tham số)
    /// </summary>
    public class GetAllCompTestRequest
    {
    }
}
