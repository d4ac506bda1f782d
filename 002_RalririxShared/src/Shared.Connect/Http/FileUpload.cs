namespace Shared.Connect.Http
{
    /// <summary>
    /// Tệp gửi kèm đánh giá (ứng dụng chưa gửi tệp nào)
    /// </summary>
    public class FileUpload
    {
    }
}
