/*
 * Replaces the stored settings with a synced list and reads them back as Setting objects, copying
 * Key, Value and DataType between the sync model, the Realm row and the business model.
 */
using System.Collections.Generic;
using System.Linq;
using Shared.Business.Storage.Bo;
using Shared.Connect.Http.Sync.Model;
using Shared.Data;
using Shared.Data.Constant;
using Shared.Data.RealmEntity;

namespace Shared.Business.Storage.Dao
{
    public class SettingDao
    {
        /// <summary>
        /// Delete-then-add, so any setting missing from the new list is gone afterwards.
        /// </summary>
        public static void Sync(List<SettingSync> responses)
        {
            BaseRepository.Instance.DeleteAll<SettingRealm>();
            BaseRepository.Instance.AddRange(responses.Select(ModelToData));
        }

        public static List<Setting> All()
        {
            var realms = BaseRepository.Instance.All<SettingRealm>()?.ToList();
            // Null rather than an empty list when the repository returns no collection.
            return realms?.Select(DataToModel).ToList();
        }

        private static SettingRealm ModelToData(SettingSync model)
        {
            return new SettingRealm
            {
                Key = model.Key,
                Value = model.Value,
                DataType = model.DataType
            };
        }

        private static Setting DataToModel(SettingRealm model)
        {
            // The stored integer DataType is cast back to the DataType enum.
            return new Setting(model.Key, model.Value, (DataType)model.DataType);
        }
    }
}
