/*
 * Holds one price table as PropertyIndex-numbered fields: company, vehicle type list, apply and
 * end times, formula, two-way settings and two JSON strings. Price has the same fields without
 * PriceId and without indices, so the two classes stay matched only if a new field is added to
 * both.
 */
using Shared.Connect.SerializeByte;
using System.Collections.Generic;

namespace Shared.Connect.Http.Sync.Model
{
    /// <summary>
    /// Bảng giá (đồng bộ SyncData)
    /// </summary>
    public class PriceSync
    {
        /// <summary>
        /// Present only here; Price has no PriceId.
        /// </summary>
        [PropertyIndex(Index = 0)]
        public int PriceId { get; set; }

        [PropertyIndex(Index = 1)]
        public int CompanyId { get; set; }

        [PropertyIndex(Index = 2)]
        public List<int> ListVehicleTypes { get; set; }

        [PropertyIndex(Index = 3)]
        public long PriceApplyDate { get; set; }

        [PropertyIndex(Index = 4)]
        public long PriceEndDate { get; set; }

        [PropertyIndex(Index = 5)]
        public string PriceFormula { get; set; }

        [PropertyIndex(Index = 6)]
        public int DownPercent2Ways { get; set; }

        [PropertyIndex(Index = 7)]
        public int BeginKm2Ways { get; set; }

        [PropertyIndex(Index = 8)]
        public string PriceFormulaJson { get; set; }

        [PropertyIndex(Index = 9)]
        public string PriceJson { get; set; }
    }
}
