/*
 * Stores notification articles (ArticleResV2) as NotifyRealm rows and reads them back. Each row is
 * matched to its article by NewsId: ModelToData sets both Id and NewsId to it, and Find and
 * Contains look rows up by it. Get converts every stored row. Add and UpdateOrInsert differ only
 * in which repository call receives the converted row.
 */
using System.Collections.Generic;
using System.Linq;
using Shared.Connect.Controller;
using Shared.Data;
using Shared.Data.RealmEntity;

namespace Shared.Business.Storage.Dao
{
    public class NotifyDao
    {
        /// <summary>
        /// Instance property; every other member of the class is static.
        /// </summary>
        public double LastSyncTime { get; set; }

        public static List<ArticleResV2> Get()
        {
            var result = BaseRepository.Instance.All<NotifyRealm>();
            // Returns null when the repository returns null.
            return result?.Select(DataToModel).ToList();
        }

        public static void Add(ArticleResV2 article)
        {
            BaseRepository.Instance.Add(ModelToData(article));
        }

        public static void UpdateOrInsert(ArticleResV2 article)
        {
            BaseRepository.Instance.UpdateOrInsert(ModelToData(article));
        }

        public static ArticleResV2 Find(ArticleResV2 article)
        {
            // Reads all rows and keeps the first whose NewsId matches; if none match, the method
            // returns null.
            var data = BaseRepository.Instance.All<NotifyRealm>()
                .FirstOrDefault(realm => realm.NewsId == article.NewsId);
            return data == null ? null : DataToModel(data);
        }

        public static bool Contains(ArticleResV2 article)
        {
            // Only checks whether a row exists and builds no model.
            return BaseRepository.Instance.Any<NotifyRealm>(realm => realm.NewsId == article.NewsId);
        }

        private static NotifyRealm ModelToData(ArticleResV2 model)
        {
            return new NotifyRealm()
            {
                Id = model.NewsId,
                NewsId = model.NewsId,
                Thumb = model.Thumb,
                TitleVi = model.TitleVi,
                TitleEn = model.TitleEn,
                ContentVi = model.ContentVi,
                ContentEn = model.ContentEn,
                CreatedTime = model.CreatedTime,
                ExternalLink = model.ExternalLink,
                IsMessageRead = model.IsMessageRead
            };
        }

        private static ArticleResV2 DataToModel(NotifyRealm data)
        {
            return new ArticleResV2()
            {
                NewsId = data.NewsId,
                Thumb = data.Thumb,
                TitleVi = data.TitleVi,
                TitleEn = data.TitleEn,
                ContentVi = data.ContentVi,
                ContentEn = data.ContentEn,
                CreatedTime = data.CreatedTime,
                ExternalLink = data.ExternalLink,
                IsMessageRead = data.IsMessageRead
            };
        }
    }
}
