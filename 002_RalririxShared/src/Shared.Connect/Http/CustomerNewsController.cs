using System.Collections.Generic;
using Shared.Connect.Http.Core;
using Shared.Connect.SerializeByte;

namespace Shared.Connect.Http
{
    /// <summary>
    /// Tin tức gửi khách hàng
    /// </summary>
    public class CustomerNewsController : HttpAction<ArticleRequest, ArticleResponse>
    {
        public override string GetMethodName()
        {
            return MethodName.CustomerNews;
        }
    }

    /// <summary>
    /// Khách hàng, công ty và thời điểm đồng bộ lần trước
    /// </summary>
    public class ArticleRequest
    {
        [PropertyIndex(Index = 0)]
        public string PhoneNumber { get; set; }

        [PropertyIndex(Index = 1)]
        public int CompanyId { get; set; }

        [PropertyIndex(Index = 2)]
        public long LastSyncTime { get; set; }
    }

    /// <summary>
    /// Danh sách tin tức
    /// </summary>
    public class ArticleResponse
    {
        [PropertyIndex(Index = 0)]
        public List<ArticleRes> Articles { get; set; }
    }

    /// <summary>
    /// Một tin tức: tiêu đề theo ngôn ngữ và đường dẫn
    /// </summary>
    public class ArticleRes
    {
        [PropertyIndex(Index = 0)]
        public string TitleVi { get; set; }

        [PropertyIndex(Index = 1)]
        public string TitleEn { get; set; }

        [PropertyIndex(Index = 2)]
        public string ExternalLink { get; set; }
    }
}
