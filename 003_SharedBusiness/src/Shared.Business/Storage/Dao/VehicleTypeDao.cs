/*
 * Keeps the stored vehicle types in step with the server and reads them back as business models.
 * Sync wipes the VehicleTypeRealm table and refills it from the server's list, copying each record
 * field by field. All loads every stored row and turns it into a VehicleType, parsing the
 * comma-separated child ids and the JSON options on the way. All storage goes through the
 * BaseRepository singleton, and that table is the only state the methods share.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json;
using Shared.Business.Storage.Bo;
using Shared.Connect.Constant;
using Shared.Connect.Http.Sync.Model;
using Shared.Data;
using Shared.Data.RealmEntity;

namespace Shared.Business.Storage.Dao
{
    public static class VehicleTypeDao
    {
        public static void Sync(List<VehicleTypeSync> responses)
        {
            // Deleting first makes the table mirror exactly the list just received, so types the
            // server no longer sends disappear; responses must not be null.
            BaseRepository.Instance.DeleteAll<VehicleTypeRealm>();
            BaseRepository.Instance.AddRange(responses.Select(ModelToData));
        }

        public static List<VehicleType> All()
        {
            var realms = BaseRepository.Instance.All<VehicleTypeRealm>()?.ToList();
            // Yields null rather than an empty list when the repository itself returns null.
            return realms?.Select(DataToModel).ToList();
        }

        private static VehicleTypeRealm ModelToData(VehicleTypeSync model)
        {
            return new VehicleTypeRealm
            {
                VehicleTypeId = model.VehicleTypeId,
                NameVi = model.NameVi,
                NameEn = model.NameEn,
                Seat = model.Seat,
                IconCode = model.IconCode,
                IconResc = model.IconResc,
                Description = model.Description,
                Type = model.Type,
                Orders = model.Orders,
                ListChild = model.ListChild,
                IsShowPrice = model.IsShowPrice,
                IcMarkerUrl = model.IcMarkerUrl,
                MarkerRotation = model.MarkerRotation,
                CompanyId = model.CompanyId,
                VehicleTypeJson = model.VehicleTypeJson
            };
        }

        private static VehicleType DataToModel(VehicleTypeRealm model)
        {
            VehicleTypeOption option = null;
            try
            {
                // The ?? keeps a null column away from the deserializer; any parse error is
                // swallowed below, so the row still loads with VehicleTypeOption left null.
                option = JsonConvert.DeserializeObject<VehicleTypeOption>(model.VehicleTypeJson ?? string.Empty);
            }
            catch (Exception)
            {
                // ignored: a vehicle type without options
            }

            return new VehicleType
            {
                VehicleId = model.VehicleTypeId,
                NameVi = model.NameVi,
                NameEn = model.NameEn,
                Seat = model.Seat,
                IconCode = model.IconCode,
                IconResc = model.IconResc,
                Description = model.Description,
                Type = (CarTypeByRoute)model.Type,
                Orders = model.Orders,
                ListChild = ParseChildren(model.ListChild),
                IsShowPrice = model.IsShowPrice,
                IcMarkerUrl = model.IcMarkerUrl,
                MarkerRotation = model.MarkerRotation,
                CompanyId = model.CompanyId,
                VehicleTypeJson = model.VehicleTypeJson,
                VehicleTypeOption = option
            };
        }

        /// <summary>
        /// ListChild comes as the ids of the child vehicle types, comma separated.
        /// </summary>
        private static List<int> ParseChildren(string listChild)
        {
            if (string.IsNullOrWhiteSpace(listChild))
            {
                return new List<int>();
            }

            // Entries that fail to parse, and ids of zero or less, become 0 and are dropped; order
            // and duplicates are kept, e.g. " 3, 5,x,0,3" gives [3, 5, 3].
            return listChild.Split(',')
                .Select(s => int.TryParse(s.Trim(), out var id) ? id : 0)
                .Where(id => id > 0)
                .ToList();
        }
    }
}
