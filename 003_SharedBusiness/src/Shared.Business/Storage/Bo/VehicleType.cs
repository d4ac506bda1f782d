/*
 * Describes a vehicle type with names, seats, icons, ordering and child ids, plus an optional
 * option block mapped from JSON. IsRequireDestAddress reads that block to decide whether a
 * destination is needed, and Clone gives a copy through ICloneable.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using Shared.Connect.Constant;

namespace Shared.Business.Storage.Bo
{
    /// <summary>
    /// Loại xe
    /// </summary>
    public class VehicleType : ICloneable
    {
        #region Get Set

        public int VehicleId { get; set; }
        public string NameVi { get; set; }
        public string NameEn { get; set; }
        public int Seat { get; set; }
        public string IconCode { get; set; }

        /// <summary>
        /// Icon trên ô nhấn vào đặt xe booking và SOS, không đồng bộ từ server xuống
        /// </summary>
        public int IconResc { get; set; }

        public string Description { get; set; }
        public CarTypeByRoute Type { get; set; }
        public int Orders { get; set; }
        /// <summary>
        /// Clone copies only the reference, so the copy and the original share this same list, and
        /// a change made through one shows in the other.
        /// </summary>
        public List<int> ListChild { get; set; }
        public bool IsShowPrice { get; set; }
        public string IcMarkerUrl { get; set; }

        public int MarkerRotation { get; set; }

        public int CompanyId { get; set; }

        public bool DefaultActive { get; set; }
        public bool IsActive { get; set; }

        /// <summary>
        /// Lấy dữ liệu từ server trả về
        /// </summary>
        public string VehicleTypeJson { get; set; }

        /// <summary>
        /// May be null; IsRequireDestAddress treats a null value as no destination required.
        /// </summary>
        public VehicleTypeOption VehicleTypeOption { get; set; }
        #endregion

        public bool IsRequireDestAddress()
        {
            if (VehicleTypeOption == null) return false;
            // Only the exact value 1 means required; 0, 2 or any other number returns false.
            return VehicleTypeOption.ObligeEndPoint == 1;
        }

        public object Clone()
        {
            // MemberwiseClone copies fields one level deep, so VehicleTypeOption is also shared
            // between the clone and the original.
            return MemberwiseClone();
        }
    }
    
    public class VehicleTypeOption
    {
        [JsonProperty("ObligeEndPoint")]
        public int ObligeEndPoint { get; set; }
        
        [JsonProperty("ObligeFinishBook")]
        public int ObligeFinishBook { get; set; }
        
        [JsonProperty("CustTimerFinishBook")]
        public string CustTimerFinishBook { get; set; }
        
        [JsonProperty("CompanyID")]
        public string CompanyId { get; set; }
        
        [JsonProperty("Icon")]
        public string Icon { get; set; }
        
        [JsonProperty("ImageLink")]
        public string ImageLink { get; set; }
    }
}
