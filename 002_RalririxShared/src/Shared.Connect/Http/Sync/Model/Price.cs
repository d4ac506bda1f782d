using System.Collections.Generic;

namespace Shared.Connect.Http.Sync.Model
{
    /// <summary>
    /// Bảng giá đã lưu trên máy (đọc lại từ PriceSync)
    /// </summary>
    public class Price
    {
        public int CompanyId { get; set; }

        public List<int> ListVehicleTypes { get; set; }

        public long PriceApplyDate { get; set; }

        public long PriceEndDate { get; set; }

        public string PriceFormula { get; set; }

        public int DownPercent2Ways { get; set; }

        public int BeginKm2Ways { get; set; }

        public string PriceFormulaJson { get; set; }

        public string PriceJson { get; set; }
    }
}
