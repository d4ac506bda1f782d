using Newtonsoft.Json;

namespace Shared.Connect.Http
{
    /// <summary>
    /// Một trang giới thiệu ứng dụng: ảnh và tiêu đề
    /// </summary>
    public class OverviewItem
    {
        [JsonProperty("ImageUrl")]
        public string ImageUrl { get; set; }

        [JsonProperty("Title")]
        public string Title { get; set; }
    }
}
