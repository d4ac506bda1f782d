/*
 * Keeps highlighted addresses in Realm as a full replacement of the server list. Both Sync
 * overloads delete every record first and then add the converted responses. The V2 payload also
 * carries extended JSON, group and sort data; the plain payload fills only the basic fields. All
 * returns models through DataToModel, which keeps the local Id and the server's Id separately.
 */
using System.Linq;
using System.Collections.Generic;
using Shared.Connect.Http.Sync.Model;
using Shared.Business.Storage.Bo;
using Shared.Data;
using Shared.Data.RealmEntity;

namespace Shared.Business.Storage.Dao
{
    public class HighLightAddressDao
    {
        public static void Sync(List<HighlightAddressSyncV2> responses)
        {
            // This overload fills ExtendJson, group and sort columns as well as the basic fields.
            BaseRepository.Instance.DeleteAll<HighlightAddressRealm>(RealmQueue.RealmQueue.Thread);
            BaseRepository.Instance.AddRange(responses.Select(ModelV2ToData), RealmQueue.RealmQueue.Thread);
        }

        public static void Sync(List<HighlightAddressSync> responses)
        {
            // This overload leaves ExtendJson, group and sort columns at their defaults, so later
            // reads see GroupId 0 and Sort 0.
            BaseRepository.Instance.DeleteAll<HighlightAddressRealm>(RealmQueue.RealmQueue.Thread);
            BaseRepository.Instance.AddRange(responses.Select(ModelToData), RealmQueue.RealmQueue.Thread);
        }

        public static void DeleteAll()
        {
            BaseRepository.Instance.DeleteAll<HighlightAddressRealm>(RealmQueue.RealmQueue.Thread);
        }

        public static List<HighLightAddress> All()
        {
            // The result is null, not empty, when the repository returns null.
            var addresses = BaseRepository.Instance.All<HighlightAddressRealm>(RealmQueue.RealmQueue.UI)?.Select(DataToModel);
            return addresses?.ToList();
        }

        /// <summary>
        /// The server's Id goes into ServerId. A missing Group stores a null GroupName with GroupId
        /// 0 and GroupSort 0.
        /// </summary>
        static HighlightAddressRealm ModelV2ToData(HighlightAddressSyncV2 model)
        {
            var realm = new HighlightAddressRealm()
            {
                ServerId = model.Id,
                Name = model.Name,
                Address = model.Address,
                Description = model.Description,
                Lat = model.Lat,
                Lng = model.Lng,
                SaleOff = model.SaleOff,
                ImageLink = model.ImageLink,
                ExtendJson = model.ExtendJson,
                GroupName = model.Group?.GroupName,
                GroupId = model.Group?.GroupId ?? 0,
                GroupSort = model.Group?.Sort ?? 0,
                Sort = model.Sort
            };

            return realm;
        }
        
        static HighlightAddressRealm ModelToData(HighlightAddressSync model)
        {
            var realm = new HighlightAddressRealm()
            {
                ServerId = model.Id,
                Name = model.Name,
                Address = model.Address,
                Description = model.Description,
                Lat = model.Lat,
                Lng = model.Lng,
                SaleOff = model.SaleOff,
                ImageLink = model.ImageLink
            };

            return realm;
        }

        static HighLightAddress DataToModel(HighlightAddressRealm model)
        {
            // Id comes from the local record, and ServerId holds the server Id copied during Sync.
            var realm = new HighLightAddress()
            {
                Id = model.Id,
                ServerId = model.ServerId,
                Name = model.Name,
                Address = model.Address,
                Description = model.Description,
                Lat = model.Lat,
                Lng = model.Lng,
                SaleOff = model.SaleOff,
                ImageLink = model.ImageLink,
                ExtendJson = model.ExtendJson,
                GroupName = model.GroupName,
                GroupId = model.GroupId,
                GroupSort = model.GroupSort,
                Sort = model.Sort
            };

            return realm;
        }
    }
}
