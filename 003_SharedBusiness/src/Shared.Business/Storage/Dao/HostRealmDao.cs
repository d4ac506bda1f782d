/*
 * Moves host realm settings between the HostRealmEntity business model and the HostRealm stored
 * row, and reads or clears those rows through BaseRepository.Instance. GetDictionary loads every
 * stored row and indexes the converted models by their HostRealmKey. The two Insert overloads keep
 * Id differently: the entity overload copies back whatever Id the repository returns, while the
 * stored-row overload first deletes any row with the same Key and then stores it with Id equal to
 * that Key. Remove converts the entity and passes the new row object to the repository.
 */
using System.Collections.Generic;
using System.Linq;
using Shared.Business.Storage.Bo;
using Shared.Data;
using Shared.Data.RealmEntity;

namespace Shared.Business.Storage.Dao
{
    public static class HostRealmDao
    {
        public static void RemoveAll()
        {
            BaseRepository.Instance.DeleteAll<HostRealm>();
        }

        /// <summary>
        /// Gives an empty dictionary when the repository returns null. ToDictionary throws
        /// ArgumentException if two stored rows share the same Key.
        /// </summary>
        public static Dictionary<HostRealmKey, HostRealmEntity> GetDictionary()
        {
            return BaseRepository.Instance.All<HostRealm>()?
                .Select(DataToModel).ToDictionary(
                    entity => entity.Key,
                    entity => entity) ?? new Dictionary<HostRealmKey, HostRealmEntity>();
        }

        public static void Insert(HostRealmEntity model)
        {
            if (model == null) return;
            var result = BaseRepository.Instance.Add(ModelToData(model));
            // A null result from Add leaves the model's Id at 0.
            model.Id = result?.Id ?? 0;
        }

        public static void Insert(HostRealm model)
        {
            if (model == null) return;

            // Deleting by Key first and then setting Id to Key keeps at most one row per key; a
            // row with Key 3 is stored with Id 3.
            BaseRepository.Instance.Delete<HostRealm>(model.Key);
            model.Id = model.Key;
            var result = BaseRepository.Instance.AddNotAutoIncrease(model);
        }

        public static void Remove(HostRealmEntity model)
        {
            if (model == null) return;
            BaseRepository.Instance.Remove(ModelToData(model));
        }

        /// <summary>
        /// Id is not set here; the entity Insert reads it back from the value Add returns. The
        /// HostRealmKey enum is stored as its int value.
        /// </summary>
        private static HostRealm ModelToData(HostRealmEntity model)
        {
            return new HostRealm()
            {
                Key = (int)model.Key,
                CompanyId = model.CompanyId,
                CompanyName = model.CompanyName,
                HttpDomain = model.HttpDomain,
                TcpDomain = model.TcpDomain,
                TcpPort = model.TcpPort,
                WebDomain = model.WebDomain,
                PrimaryColor = model.PrimaryColor,
                SecondColor = model.SecondColor
            };
        }

        private static HostRealmEntity DataToModel(HostRealm model)
        {
            return new HostRealmEntity()
            {
                Id = model.Id,
                Key = (HostRealmKey)model.Key,
                CompanyId = model.CompanyId,
                CompanyName = model.CompanyName,
                HttpDomain = model.HttpDomain,
                TcpDomain = model.TcpDomain,
                TcpPort = model.TcpPort,
                WebDomain = model.WebDomain,
                PrimaryColor = model.PrimaryColor,
                SecondColor = model.SecondColor
            };
        }
    }
}
