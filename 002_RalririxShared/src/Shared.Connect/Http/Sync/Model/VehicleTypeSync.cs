/*
 * Holds one vehicle type as PropertyIndex-numbered fields, indices 0 to 14 without gaps. These
 * cover id, Vietnamese and English names, seats, icon fields, description, type, order, a child
 * list, price visibility, marker image and rotation, company, and an extra JSON string.
 */
using Shared.Connect.SerializeByte;

namespace Shared.Connect.Http.Sync.Model
{
    /// <summary>
    /// Loại xe (đồng bộ SyncData)
    /// </summary>
    public class VehicleTypeSync
    {
        [PropertyIndex(Index = 0)]
        public int VehicleTypeId { get; set; }

        [PropertyIndex(Index = 1)]
        public string NameVi { get; set; }

        [PropertyIndex(Index = 2)]
        public string NameEn { get; set; }

        [PropertyIndex(Index = 3)]
        public int Seat { get; set; }

        [PropertyIndex(Index = 4)]
        public string IconCode { get; set; }

        [PropertyIndex(Index = 5)]
        public int IconResc { get; set; }

        [PropertyIndex(Index = 6)]
        public string Description { get; set; }

        [PropertyIndex(Index = 7)]
        public int Type { get; set; }

        [PropertyIndex(Index = 8)]
        public int Orders { get; set; }

        /// <summary>
        /// A single string rather than a list type, so any child entries are packed into text.
        /// </summary>
        [PropertyIndex(Index = 9)]
        public string ListChild { get; set; }

        [PropertyIndex(Index = 10)]
        public bool IsShowPrice { get; set; }

        [PropertyIndex(Index = 11)]
        public string IcMarkerUrl { get; set; }

        [PropertyIndex(Index = 12)]
        public int MarkerRotation { get; set; }

        [PropertyIndex(Index = 13)]
        public int CompanyId { get; set; }

        /// <summary>
        /// The last index is 14, so a new field would take 15.
        /// </summary>
        [PropertyIndex(Index = 14)]
        public string VehicleTypeJson { get; set; }
    }
}
