/*
 * Replaces the stored feedback menu items with a new list and reads them back as RateNote models.
 * Inserts clears the RateNoteRealm table and then adds one converted row per item, so it works as
 * a full replacement rather than an append. GetAll converts every stored row.
 */
using System.Collections.Generic;
using System.Linq;
using Shared.Business.Storage.Bo;
using Shared.Connect.Http;
using Shared.Data;
using Shared.Data.RealmEntity;

namespace Shared.Business.Storage.Dao
{
    public static class RateNoteDao
    {
        public static void Inserts(List<FeedbackMenuItem> feedbacks)
        {
            // A null feedbacks list makes Select throw after the table has been cleared.
            BaseRepository.Instance.DeleteAll<RateNoteRealm>();
            BaseRepository.Instance.AddRange(feedbacks.Select(ModelToData));
        }

        public static List<RateNote> GetAll()
        {
            var result = BaseRepository.Instance.All<RateNoteRealm>();
            // Returns null when the repository returns null.
            return result?.Select(DataToModel).ToList();
        }
        
        private static RateNoteRealm ModelToData(FeedbackMenuItem model)
        {
            return new RateNoteRealm()
            {
                FeedbackTypeId = model.FeedbackTypeId,
                NameVi = model.NameVi,
                NameEn = model.NameEn,
                ImageLink = model.ImageLink,
                LikeDislike = (int)model.LikeDislike,
                Rating = (int)model.Rating,
                ExtendJson = model.ExtendJson
            };
        }

        private static RateNote DataToModel(RateNoteRealm data)
        {
            return new RateNote()
            {
                FeedbackTypeId = data.FeedbackTypeId,
                NameVi = data.NameVi,
                NameEn = data.NameEn,
                ImageLink = data.ImageLink,
                LikeDislike = data.LikeDislike,
                Rating = data.Rating,
                ExtendJson = data.ExtendJson
            };
        }
    }
}
