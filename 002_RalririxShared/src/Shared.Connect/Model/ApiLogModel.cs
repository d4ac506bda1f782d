namespace Shared.Connect.Model
{
    /// <summary>
    /// Một lần gọi Api (nhật ký cho trang ZDeveloper)
    /// </summary>
    public class ApiLogModel
    {
        public string Key { get; set; }

        public string Url { get; set; }

        public string RequestJson { get; set; }

        public string RequestHeaders { get; set; }

        public string ResponseJson { get; set; }
    }
}
