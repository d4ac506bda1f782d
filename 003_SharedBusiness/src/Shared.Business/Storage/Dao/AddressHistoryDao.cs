/*
 * Reads and writes saved address records in the Realm store through BaseRepository, converting
 * between the stored AddressHistoryRealm entity and the AddressHistory model with ModelToData and
 * DataToModel. Addresses fall into two groups by AddressType: recent Deliver and Pickup entries,
 * returned as a short list, and Home, Office and Favorite entries, returned in full.
 * InsertAddressHistory keeps the Deliver group as a rolling list by removing a matching address
 * and the oldest entry before it adds the new one. The two list queries catch exceptions and
 * return null, while the insert, update and delete methods let repository exceptions through.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Shared.Business.Storage.Bo;
using Shared.Connect.Model;
using Shared.Core.Utilities;
using Shared.Data;
using Shared.Data.RealmEntity;
using Realms;

namespace Shared.Business.Storage.Dao
{
    public class AddressHistoryDao
    {
        /// <summary>
        /// Returns at most five records in total across Deliver and Pickup, not five per type. Rows
        /// with a blank formatted address or with origin coordinates per Utils.IsOrigin are
        /// dropped, then the rest sort by AddressType ascending and newest UpdateDate first within
        /// a type.
        /// </summary>
        public static List<AddressHistory> GetAddressHistory()
        {
            try
            {
                var realmQuery = BaseRepository.Instance.All<AddressHistoryRealm>(RealmContextType.AndroidApp)
                    ?.Where(c
                        => c.AddressType == (int) AddressHistoryType.Deliver ||
                           c.AddressType == (int) AddressHistoryType.Pickup)
                    .Where(c => !string.IsNullOrWhiteSpace(c.FormatAddress)
                                && !Utils.IsOrigin(c.AddressLatitude, c.AddressLongitude))
                    .OrderBy(c => c.AddressType)
                    .ThenByDescending(c => c.UpdateDate).Take(5);
                // Null when All returns null, because the null-conditional carries through; an
                // empty list when nothing matches.
                return realmQuery?.Select(DataToModel).ToList();
            }
            catch (Exception ex)
            {
                // Any exception from the query or the mapping ends here as null, so callers must
                // handle null as well as an empty list.
                return null;
            }
        }

        /// <summary>
        /// Same filters as GetAddressHistory, applied to Home, Office and Favorite with no count
        /// limit; the AddressType descending order means the group order follows the enum's numeric
        /// values.
        /// </summary>
        public static List<AddressHistory> GetFavoriteAddressHistory()
        {
            try
            {
                var realmQuery = BaseRepository.Instance.All<AddressHistoryRealm>(RealmContextType.AndroidApp)
                    ?.Where(c
                        => c.AddressType == (int) AddressHistoryType.Home ||
                           c.AddressType == (int) AddressHistoryType.Office ||
                           c.AddressType == (int) AddressHistoryType.Favorite)
                    .Where(c => !string.IsNullOrWhiteSpace(c.FormatAddress)
                                && !Utils.IsOrigin(c.AddressLatitude, c.AddressLongitude))
                    .OrderByDescending(c => c.AddressType);
                return realmQuery?.Select(DataToModel).ToList();
            }
            catch (Exception ex)
            {
                return null;
            }
        }

        public static void DeleteAll()
        {
            BaseRepository.Instance.DeleteAll<AddressHistoryRealm>();
        }

        public static void Delete(int id)
        {
            BaseRepository.Instance.Delete<AddressHistoryRealm>(id);
        }

        /// <summary>
        /// Removes every record of the given type, e.g. Delete(AddressHistoryType.Home) clears all
        /// saved home addresses.
        /// </summary>
        public static void Delete(AddressHistoryType type)
        {
            var queryResult = BaseRepository.Instance.FindQueryable<AddressHistoryRealm>(realm =>
                realm.AddressType == (int) type);
            BaseRepository.Instance.Delete(queryResult);
        }

        /// <summary>
        /// Maps through ModelToData, so the model's Id and UsedCount are carried over; returns the
        /// Id of the entity that Add returns, or 0 when address is null.
        /// </summary>
        public static int Insert(AddressHistory address)
        {
            if (address != null)
            {
                var data = ModelToData(address);
                return BaseRepository.Instance.Add(data).Id;
            }

            return 0;
        }

        /// <summary>
        /// Records a delivery address in the recent list. Deliver rows are loaded newest first, an
        /// entry with the same formatted address is removed, and if the remaining count is five or
        /// more the last listed row, the oldest, is removed before the new row is added. Example:
        /// five stored rows with no match give length 5, so list[4] is deleted and the list stays
        /// at five; with a match, length drops to 4 and nothing more is deleted.
        /// </summary>
        public static void InsertAddressHistory(Address address)
        {
            if (address == null)
                return;

            // ToList fixes the rows and their indexes before any deletes run below.
            var list = BaseRepository.Instance.All<AddressHistoryRealm>(RealmContextType.AndroidApp)
                .Where(c => c.AddressType == (int) AddressHistoryType.Deliver)
                .OrderByDescending(c => c.UpdateDate).ToList();

            var length = list.Count;

            // delete duplicate
            if (length > 0)
            {
                // Matching is exact string equality on the formatted address; only the first match
                // in newest-first order is removed.
                var data = list.FirstOrDefault(c => c.FormatAddress == address.FormattedAddress);
                if (data != null)
                {
                    Delete(data.Id);
                    length--;
                }
            }

            // delete max
            if (length >= 5)
            {
                // The index comes from length rather than list.Count, so after a duplicate removal
                // it refers to the original list; e.g. six rows with a match give length 5 and
                // delete list[4].
                Delete(list[length - 1].Id);
            }

            // insert
            var historyAddress = new AddressHistory
            {
                AddressLatitude = address.Lat,
                AddressLongitude = address.Lng,
                AddressName = address.Name,
                FormatAddress = address.FormattedAddress,
                AddressType = AddressHistoryType.Deliver
            };

            // Id and UsedCount are not set on the model above, so ModelToData passes whatever
            // defaults AddressHistory has.
            var data1 = ModelToData(historyAddress);
            BaseRepository.Instance.Add(data1);
        }

        /// <summary>
        /// Builds the entity field by field rather than through ModelToData, so UsedCount is not
        /// among the copied fields; returns the Id of the entity that Update returns, or -1 for a
        /// null address.
        /// </summary>
        public static int Update(AddressHistory address)
        {
            if (address != null)
            {
                var data = new AddressHistoryRealm
                {
                    Id = address.Id,
                    AddressName = address.AddressName,
                    AddressLatitude = address.AddressLatitude,
                    AddressLongitude = address.AddressLongitude,
                    FormatAddress = address.FormatAddress,
                    AddressType = (int) address.AddressType
                };
                return BaseRepository.Instance.Update(data).Id;
            }

            return -1;
        }

        // type cho cac dia chi yeu thich
        public static int InsertAddress(Address address, AddressHistoryType type)
        {
            // Adds a record of any type without the duplicate or size checks of
            // InsertAddressHistory; Id is left unset, and -1 means address was null.
            if (address == null)
                return -1;

            var data = new AddressHistoryRealm
            {
                AddressName = address.Name,
                AddressLatitude = address.Lat,
                AddressLongitude = address.Lng,
                FormatAddress = address.FormattedAddress,
                AddressType = (int) type
            };
            return BaseRepository.Instance.Add(data).Id;
        }

        /// <summary>
        /// Takes the first Home record in the order All yields it; null when none exists or All
        /// returns null.
        /// </summary>
        public static AddressHistory GetHomeAddress()
        {
            var data = BaseRepository.Instance.All<AddressHistoryRealm>(RealmContextType.AndroidApp)
                ?.FirstOrDefault(c => c.AddressType == (int) AddressHistoryType.Home);
            if (data != null)
            {
                return DataToModel(data);
            }

            return null;
        }

        /// <summary>
        /// Returns records of every type, unfiltered and unordered; null if All returns null.
        /// </summary>
        public static List<AddressHistory> GetAll()
        {
            var data = BaseRepository.Instance.All<AddressHistoryRealm>(RealmContextType.AndroidApp);
            return data?.Select(DataToModel).ToList();
        }

        /// <summary>
        /// Dates are not copied, so CreateDate and UpdateDate on the entity are whatever
        /// AddressHistoryRealm or the repository sets.
        /// </summary>
        private static AddressHistoryRealm ModelToData(AddressHistory model)
        {
            return new AddressHistoryRealm
            {
                Id = model.Id,
                AddressName = model.AddressName,
                AddressLatitude = model.AddressLatitude,
                AddressLongitude = model.AddressLongitude,
                FormatAddress = model.FormatAddress,
                AddressType = (int) model.AddressType,
                UsedCount = model.UsedCount
            };
        }

        /// <summary>
        /// Also copies CreateDate and UpdateDate, and casts the stored int back to
        /// AddressHistoryType.
        /// </summary>
        private static AddressHistory DataToModel(AddressHistoryRealm data)
        {
            return new AddressHistory
            {
                Id = data.Id,
                CreateDate = data.CreateDate,
                UpdateDate = data.UpdateDate,
                AddressName = data.AddressName,
                AddressLatitude = data.AddressLatitude,
                AddressLongitude = data.AddressLongitude,
                FormatAddress = data.FormatAddress,
                AddressType = (AddressHistoryType) data.AddressType,
                UsedCount = data.UsedCount
            };
        }
    }
}
