/*
 * Replaces all stored feedback types with the server list on Sync, converting each item through
 * ModelToData. DataToModel maps a stored record back to a FeedbackType, including Orders, which
 * the sync mapping does not set.
 */
using System.Linq;
using System.Collections.Generic;
using Shared.Connect.Http.Sync.Model;
using Shared.Business.Storage.Bo;
using Shared.Data;
using Shared.Data.RealmEntity;

namespace Shared.Business.Storage.Dao
{
    public class FeedbackTypeDao
    {
        public static void Sync(List<FeedbackTypeSync> responses)
        {
            // Deleting before AddRange leaves the store holding exactly the response list. An
            // empty list leaves no feedback types.
            BaseRepository.Instance.DeleteAll<FeedbackTypeRealm>(RealmQueue.RealmQueue.Thread);
            BaseRepository.Instance.AddRange(responses.Select(ModelToData), RealmQueue.RealmQueue.Thread);
        }

        static FeedbackTypeRealm ModelToData(FeedbackTypeSync model)
        {
            var realm = new FeedbackTypeRealm()
            {
                FeedbackTypeId = model.FeedbackTypeId,
                NameVi = model.NameVi,
                NameEn = model.NameEn,
                FeesbackJson = model.FeesbackJson
            };

            return realm;
        }

        static FeedbackType DataToModel(FeedbackTypeRealm model)
        {
            // Orders comes from the stored record, but ModelToData never sets it, so synced
            // records carry that column's default.
            var realm = new FeedbackType()
            {
                FeedbackTypeId = model.FeedbackTypeId,
                NameVi = model.NameVi,
                NameEn = model.NameEn,
                Orders = model.Orders,
                FeesbackJson = model.FeesbackJson
            };

            return realm;
        }
    }
}
