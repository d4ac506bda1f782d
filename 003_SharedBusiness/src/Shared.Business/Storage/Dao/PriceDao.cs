/*
 * Keeps a local copy of price data received from sync and converts it into Price models. Sync
 * clears the PriceRealm table and then adds one converted row per response. All converts every
 * stored row. The list of vehicle type ids is stored as a single comma-joined string and split
 * back into ints on read.
 */
using System;
using Shared.Connect.Http.Sync.Model;
using System.Collections.Generic;
using System.Linq;
using Shared.Business.Storage.Bo;
using Shared.Data;
using Shared.Data.RealmEntity;

namespace Shared.Business.Storage.Dao
{
    public class PriceDao
    {
        /// <summary>
        /// A null responses list makes Select throw after the table has been cleared.
        /// </summary>
        public static void Sync(List<PriceSync> responses)
        {
            BaseRepository.Instance.DeleteAll<PriceRealm>();
            BaseRepository.Instance.AddRange(responses.Select(ModelToData));
        }

        public static List<Price> All()
        {
            var result = BaseRepository.Instance.All<PriceRealm>();
            // Returns null when the repository returns null.
            return result?.Select(DataToModel).ToList();
        }

        private static PriceRealm ModelToData(PriceSync model)
        {
            return new PriceRealm()
            {
                PriceId = model.PriceId,
                CompanyId = model.CompanyId,
                ListVehicleTypes = string.Join(",", model.ListVehicleTypes),
                PriceApplyDate = model.PriceApplyDate,
                PriceEndDate = model.PriceEndDate,
                PriceFormula = model.PriceFormula,
                DownPercent2Ways = model.DownPercent2Ways,
                BeginKm2Ways = model.BeginKm2Ways,
                PriceFormulaJson = model.PriceFormulaJson,
                PriceJson = model.PriceJson
            };
        }

        private static Price DataToModel(PriceRealm model)
        {
            return new Price
            {
                CompanyId = model.CompanyId,
                ListVehicleTypes = model.ListVehicleTypes.Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries).Select(int.Parse).ToList(),
                PriceApplyDate = model.PriceApplyDate,
                PriceEndDate = model.PriceEndDate,
                PriceFormula = model.PriceFormula,
                DownPercent2Ways = model.DownPercent2Ways,
                BeginKm2Ways = model.BeginKm2Ways,
                PriceFormulaJson = model.PriceFormulaJson,
                PriceJson = model.PriceJson
            };
        }
    }
}
