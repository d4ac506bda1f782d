/*
 * Stores the record of master-data versions and reads it back. SyncUpdate clears the table and
 * inserts the given versions, writing the new row's id back into the model. Update edits that row
 * in place when the model already carries an id, and otherwise falls back to SyncUpdate.
 * GetLastOrDefault returns the last stored row as a VersionData, or null when none is stored.
 */
using Shared.Business.Storage.Bo;
using Shared.Data;
using Shared.Data.RealmEntity;

namespace Shared.Business.Storage.Dao
{
    /// <summary>
    /// Versions of the master data last synced from the server
    /// </summary>
    public static class VersionDataDao
    {
        public static VersionData GetLastOrDefault()
        {
            var realm = BaseRepository.Instance.GetLastOrDefault<VersionDataRealm>();
            return realm != null ? DataToModel(realm) : null;
        }

        /// <summary>
        /// Keeps only the versions just synced.
        /// </summary>
        public static void SyncUpdate(VersionData model)
        {
            // Clearing before the insert leaves one row after this path, so GetLastOrDefault reads
            // the versions just saved.
            DeleteAll();
            var realm = BaseRepository.Instance.Add(ModelToData(model));
            // The id comes from the stored row, so a later Update can edit it in place; it is 0
            // when Add returns null, which sends the next Update back here.
            model.Id = realm?.Id ?? 0;
        }

        public static void Update(VersionData model)
        {
            // An id of 0 or less means the model was never stored.
            if (model.Id <= 0)
            {
                SyncUpdate(model);
                return;
            }

            BaseRepository.Instance.Update(ModelToData(model));
        }

        public static void DeleteAll()
        {
            BaseRepository.Instance.DeleteAll<VersionDataRealm>();
        }

        private static VersionDataRealm ModelToData(VersionData model)
        {
            return new VersionDataRealm
            {
                Id = model.Id,
                Company = model.Company,
                VehicleType = model.VehicleType,
                FeedbackType = model.FeedbackType,
                Price = model.Price,
                Landmark = model.Landmark,
                Route = model.Route,
                RouteVehicle = model.RouteVehicle,
                Setting = model.Setting,
                RateNote = model.RateNote,
                OldRateNote = model.OldRateNote,
                HighLight = model.HighLight
            };
        }

        private static VersionData DataToModel(VersionDataRealm realm)
        {
            return new VersionData
            {
                Id = realm.Id,
                Company = realm.Company,
                VehicleType = realm.VehicleType,
                FeedbackType = realm.FeedbackType,
                Price = realm.Price,
                Landmark = realm.Landmark,
                Route = realm.Route,
                RouteVehicle = realm.RouteVehicle,
                Setting = realm.Setting,
                RateNote = realm.RateNote,
                OldRateNote = realm.OldRateNote,
                HighLight = realm.HighLight
            };
        }
    }
}
