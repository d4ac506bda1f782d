namespace Shared.Connect.ZDeveloper.PayLoad
{
    /// <summary>
    /// Yêu cầu danh sách công ty (không có tham số)
    /// </summary>
    public class GetAllCompanyRequest
    {
    }
}
