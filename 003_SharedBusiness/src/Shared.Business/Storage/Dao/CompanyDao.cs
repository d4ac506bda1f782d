/*
 * Mirrors the server company list into Realm while keeping the user's favorites. Sync reads the
 * stored favorites into a dictionary keyed by CompanyKey before deleting every company record.
 * ModelToData then marks re-synced companies with a matching key as Favorite and the rest as
 * Normal. All and Update convert between Company and CompanyRealm, serializing CompanyOption into
 * CompanyJson and parsing it back with an empty-option fallback.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using Newtonsoft.Json;
using Shared.Connect.Http.Sync.Model;
using Shared.Business.Storage.Bo;
using Shared.Business.Storage.Constant;
using Shared.Core.Extender;
using Shared.Data;
using Shared.Data.RealmEntity;


namespace Shared.Business.Storage.Dao
{
    public class CompanyDao
    {
        public static void Sync(List<CompanySync> responses)
        {

            // The favorites must be captured before the DeleteAll below, or the favorite marks
            // would be lost. ToDictionary throws if two favorites share a CompanyKey.
            var companies = BaseRepository.Instance.All<CompanyRealm>(RealmQueue.RealmQueue.UI)?.Where(realm => realm.CompanyType == (int)CompanyType.Favorite).ToDictionary(realm => realm.CompanyKey, realm => realm);

            BaseRepository.Instance.DeleteAll<CompanyRealm>(RealmQueue.RealmQueue.Thread);
            // A favorite whose key is missing from the responses is not carried over. CompanyJson
            // from the server is stored exactly as received.
            BaseRepository.Instance.AddRange(responses.Select(sync => ModelToData(sync, companies)), RealmQueue.RealmQueue.Thread);
        }

        public static List<Company> All()
        {
            var companies = BaseRepository.Instance.All<CompanyRealm>(RealmQueue.RealmQueue.UI)?.Select(DataToModel);
            return companies?.ToList();
        }

        public static CompanyRealm Update(Company company)
        {
            var model = ModelToData(company);
            // Returns the record produced by the repository update.
            return BaseRepository.Instance.Update(model, RealmQueue.RealmQueue.Thread);
        }

        static CompanyRealm ModelToData(CompanySync model, IDictionary<int, CompanyRealm> dictionary)
        {
            var type = CompanyType.Normal;
            // For example, if a stored favorite has key 12, a response with key 12 becomes
            // Favorite and a response with key 15 becomes Normal.
            if (!dictionary.Empty() && dictionary.ContainsKey(model.CompanyKey))
            {
                type = CompanyType.Favorite;
            }
            var realm = new CompanyRealm()
            {
                Name = model.Name,
                Reputation = model.Reputation,
                Phone = model.Phone,
                Logo = model.Logo,
                ProvinceId = model.ProvinceId,
                Address = model.Address,
                ParentId = model.ParentId,
                CompanyKey = model.CompanyKey,
                Lat = model.Lat,
                Lng = model.Lng,
                TaxiType = model.TaxiType,
                XnCode = model.XnCode,
                CompanyJson = model.CompanyJson,
                CompanyType = (int)type

            };

            return realm;
        }
        /// <summary>
        /// Unlike the sync overload, this one copies the local Id and serializes CompanyOption. A
        /// null option is stored as the JSON text "null", which DataToModel turns back into a new
        /// CompanyOption.
        /// </summary>
        static CompanyRealm ModelToData(Company model)
        {
            var realm = new CompanyRealm()
            {
                Id = model.Id,
                Name = model.Name,
                Reputation = model.Reputation,
                Phone = model.Phone,
                Logo = model.Logo,
                ProvinceId = model.ProvinceId,
                Address = model.Address,
                ParentId = model.ParentId,
                CompanyKey = model.CompanyKey,
                Lat = model.Lat,
                Lng = model.Lng,
                TaxiType = model.TaxiType,
                XnCode = model.XnCode,
                CompanyJson = JsonConvert.SerializeObject(model.CompanyOption),
                CompanyType = (int)model.CompanyType
            };

            return realm;
        }

        static Company DataToModel(CompanyRealm model)
        {
            CompanyOption settingJson = null;
            // A parse exception is swallowed, and a JSON "null" parses to null. Both cases reach
            // the default below.
            try
            {
                settingJson = JsonConvert.DeserializeObject<CompanyOption>(model.CompanyJson);
            }
            catch (Exception)
            {
            }

            if (settingJson == null)
            {
                settingJson = new CompanyOption();
            }

            var realm = new Company()
            {
                Id = model.Id,
                Name = model.Name,
                Reputation = model.Reputation,
                Phone = model.Phone,
                Logo = model.Logo,
                ProvinceId = model.ProvinceId,
                Address = model.Address,
                ParentId = model.ParentId,
                CompanyKey = model.CompanyKey,
                Lat = model.Lat,
                Lng = model.Lng,
                TaxiType = model.TaxiType,
                XnCode = model.XnCode,
                CompanyOption = settingJson,
                CompanyType = (CompanyType)model.CompanyType
            };

            return realm;
        }
    }
}
